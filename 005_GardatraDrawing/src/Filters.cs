/*
 * Provides in-place pixel filters for GDI+ bitmaps, using unsafe pointer loops over LockBits data:
 * a square maximum filter, separable convolution with a Gaussian blur built on it, a
 * horizontal-only variant, alpha-mask extraction, and colour fill through a mask. Maximum and
 * SeparableFilter first run a horizontal pass from the source into a scratch bitmap of the same
 * size. A vertical pass then goes from the scratch back into the source, so the result lands in
 * the bitmap passed in. RowFilter copies the scratch back instead of running a vertical pass.
 * GetMask returns a new 8-bit bitmap of alpha values, which FillMask reads as blend weights.
 */
namespace Gardatra.Drawing
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;

	public sealed class Filters
	{
		/// <summary>
		/// Divides the blur size to get the Gaussian's standard deviation, so a size of 2.5 gives
		/// sigma 1; the kernel radius, which is the size rounded up, then covers about 2.5 sigma on
		/// each side.
		/// </summary>
		private const double RadiusFactor = 2.5;

		/// <summary>
		/// All members are static, and the private constructor keeps the class from being
		/// instantiated.
		/// </summary>
		private Filters()
		{
		}

		/// <summary>
		/// Replaces each pixel of the 8-bit indexed view with the largest value in the square of
		/// side 2*size+1 centred on it, clipped at the borders. It does a sliding-window maximum
		/// along rows into a scratch bitmap, then along columns back into source. For size 1, the
		/// row 5, 9, 2, 7 becomes 9, 9, 9, 7.
		/// </summary>
		public static unsafe void Maximum(Bitmap source, int size)
		{
			// A zero radius is the identity, so the bitmap is returned untouched and is never
			// locked.
			if (size == 0)
				return;

			if (size < 0)
				throw new ArgumentException("size");

			Rectangle rect = new Rectangle(Point.Empty, source.Size);
			// Receives the horizontal pass; it is disposed when the method ends, after the
			// vertical pass has written the final values back into source.
			using (Bitmap image = new Bitmap(source.Width, source.Height, PixelFormat.Format8bppIndexed))
			{
				// locking-data
				BitmapData srcData = source.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);
				BitmapData dstData = image.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);

				// Window width. localmax is a ring buffer of the last mask values read, and pos
				// points at the oldest slot, which the next value overwrites.
				int mask = 2 * size + 1;
				byte[] localmax = new byte[mask];

				// horizontal pass
				byte* pSrc = (byte*)srcData.Scan0;
				byte* pDst = (byte*)dstData.Scan0;
				for (int y = srcData.Height - 1; y >= 0; y--)
				{
					byte* src = pSrc;
					byte* dst = pDst;

					// Zeroed slots stand for pixels before the row start; a zero can never exceed
					// a byte value, so the padding never changes the maximum.
					for (int i = mask - 1; i >= 0; i--)
						localmax[i] = 0;

					int pos = 0;
					byte lmax = 0;

					// initialize
					for (int x = size - 1; x >= 0; x--)
					{
						byte c = *src++;
						lmax = Math.Max(lmax, c);
						localmax[pos++] = c;
					}

					// handle overlapping part, just use previous localmax
					for (int x = srcData.Width - size - 1; x >= 0; x--)
					{
						byte c = *src++;
						if (localmax[pos] != c)
						{
							if (c >= lmax)
							{
								localmax[pos] = c;
								lmax = c;
							}
							else if (localmax[pos] == lmax)
							{
								localmax[pos] = c;
								// The new value is already stored, so the rescan from slot 0 over
								// all other slots includes it.
								lmax = localmax[0];
								for (int i = mask - 1; i > 0; i--)
									lmax = Math.Max(localmax[i], lmax);
							}
							else
								localmax[pos] = c;
						}

						pos = (pos + 1) % mask;
						*dst++ = lmax;
					}

					// handle additional part, recalculate local max
					for (int x = size - 1; x >= 0; x--)
					{
						if (localmax[pos] != 0)
						{
							if (localmax[pos] == lmax)
							{
								localmax[pos] = 0;
								lmax = localmax[0];
								for (int i = mask - 1; i > 0; i--)
									lmax = Math.Max(localmax[i], lmax);
							}
							else
								localmax[pos] = 0;
						}

						pos = (pos + 1) % mask;
						*dst++ = lmax;
					}

					// Rows are advanced by each bitmap's own stride, since rows may be padded
					// beyond Width bytes.
					pSrc += srcData.Stride;
					pDst += dstData.Stride;
				}

				// vertical pass
				pSrc = (byte*)dstData.Scan0;
				pDst = (byte*)srcData.Scan0;
				// Each column is handled exactly like a row of the first pass, moving one row per
				// step instead of one byte.
				for (int x = srcData.Width - 1; x >= 0; x--)
				{
					byte* src = pSrc;
					byte* dst = pDst;

					for (int i = mask - 1; i >= 0; i--)
						localmax[i] = 0;

					int pos = 0;
					byte lmax = 0;

					// initialize
					for (int y = size - 1; y >= 0; y--)
					{
						byte c = *src;
						src += dstData.Stride;
						lmax = Math.Max(lmax, c);
						localmax[pos++] = c;
					}

					// handle overlapping part, just use previous localmax
					for (int y = srcData.Height - size - 1; y >= 0; y--)
					{
						byte c = *src;
						src += dstData.Stride;
						if (localmax[pos] != c)
						{
							if (c >= lmax)
							{
								localmax[pos] = c;
								lmax = c;
							}
							else if (localmax[pos] == lmax)
							{
								localmax[pos] = c;
								lmax = localmax[0];
								for (int i = mask - 1; i > 0; i--)
									lmax = Math.Max(localmax[i], lmax);
							}
							else
								localmax[pos] = c;
						}

						pos = (pos + 1) % mask;
						*dst = lmax;
						dst += srcData.Stride;
					}

					// handle additional part, recalculate local max
					for (int y = size - 1; y >= 0; y--)
					{
						if (localmax[pos] != 0)
						{
							if (localmax[pos] == lmax)
							{
								localmax[pos] = 0;
								lmax = localmax[0];
								for (int i = mask - 1; i > 0; i--)
									lmax = Math.Max(localmax[i], lmax);
							}
							else
								localmax[pos] = 0;
						}

						pos = (pos + 1) % mask;
						*dst = lmax;
						dst += srcData.Stride;
					}

					// The next column starts one byte over, because pixels are one byte wide.
					pSrc++;
					pDst++;
				}

				// unlocking data
				source.UnlockBits(srcData);
				image.UnlockBits(dstData);
			} // using
		}

		public static Bitmap GetMask(Bitmap source)
		{
			return Filters.GetMask(source, 0, 0, 0, 0);
		}

		/// <summary>
		/// Creates a new 8-bit indexed bitmap with source's size plus the margins, and copies each
		/// pixel's alpha byte into it, offset by marginLeft and marginTop. Margin pixels are not
		/// written by this method. The returned bitmap belongs to the caller.
		/// </summary>
		public static unsafe Bitmap GetMask(Bitmap source, int marginLeft, int marginTop, int marginRight, int marginBottom)
		{
			Rectangle rect = new Rectangle(Point.Empty, source.Size);
			Rectangle rectAlpha = new Rectangle(new Point(marginLeft, marginTop), source.Size);
			Bitmap alpha = new Bitmap(source.Width + marginLeft + marginRight, source.Height + marginBottom + marginTop, PixelFormat.Format8bppIndexed);

			// Locking as 32bppArgb presents every pixel as four bytes in B, G, R, A order, which
			// the +3 offset and the step of 4 below rely on.
			BitmapData srcData = source.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			// Only the inner rectangle is locked, so Scan0 already points at the first pixel
			// inside the margins.
			BitmapData dstData = alpha.LockBits(rectAlpha, ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);

			byte* srcRow = (byte*)srcData.Scan0 + 3;
			byte* dstRow = (byte*)dstData.Scan0;

			for (int y = 0; y < srcData.Height; y++)
			{
				byte* src = srcRow;
				byte* dst = dstRow;
				for (int x = 0; x < srcData.Width; x++)
				{
					*dst++ = *src;
					src += 4;
				}

				srcRow += srcData.Stride;
				dstRow += dstData.Stride;
			}

			source.UnlockBits(srcData);
			alpha.UnlockBits(dstData);

			return alpha;
		}

		/// <summary>
		/// Blends a solid colour into destination with the mask's top-left at point: each covered
		/// pixel moves from its current value toward the target by mask/255 of the way. mask is
		/// read as 8-bit values, for example from GetMask. intensity scales the colour's alpha, and
		/// 255 means full strength.
		/// </summary>
		public static unsafe void FillMask(Bitmap destination, Bitmap mask, Point point, Color color, byte intensity)
		{
			Rectangle dstRect = new Rectangle(point, mask.Size);
			Rectangle outputRect = new Rectangle(Point.Empty, destination.Size);

			// Clips the mask placement to destination. maskPart is the same area in mask
			// coordinates, so a point of (-10, 0) starts reading the mask at column 10.
			Rectangle rect = Rectangle.Intersect(dstRect, outputRect);

			Rectangle maskPart = rect;
			maskPart.Offset(-point.X, -point.Y);

			// The 64bppPArgb lock gives 16-bit premultiplied channels stored B, G, R, A; below,
			// 8192 is used as the full-scale value for each of them.
			BitmapData dstData = destination.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format64bppPArgb);
			BitmapData maskData = mask.LockBits(maskPart, ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);

			byte* dstRow = (byte*)dstData.Scan0;
			byte* maskRow = (byte*)maskData.Scan0;

			// Target channel values on the 0..8192 scale. Alpha is A*intensity/255², and each
			// colour is further premultiplied by A/255, which gives the 255³ divisor. For A = 255
			// and intensity = 128, alpha = 255*128*8192/65025 = 4112.
			uint alpha = (uint)((color.A * intensity * 8192L) / 65025);
			uint red = (uint)((color.R * color.A * intensity * 8192L) / 16581375);
			uint green = (uint)((color.G * color.A * intensity * 8192L) / 16581375);
			uint blue = (uint)((color.B * color.A * intensity * 8192L) / 16581375);

			for (int y = 0; y < dstData.Height; y++)
			{
				byte* maskPixel = maskRow;
				ushort* dst = (ushort*)dstRow;

				for (int x = 0; x < dstData.Width; x++)
				{
					// cm = 0 leaves the pixel unchanged and cm = 255 replaces it with the target;
					// values in between mix linearly, so cm = 51 takes one fifth of the target.
					// The products stay below 255*65535, which fits in a uint.
					uint cm = *maskPixel++;
					uint cmi = (ushort)(255 - cm);

					*dst = (ushort)(((cm * blue) + (cmi * *dst)) / 255); dst++;
					*dst = (ushort)(((cm * green) + (cmi * *dst)) / 255); dst++;
					*dst = (ushort)(((cm * red) + (cmi * *dst)) / 255); dst++;
					*dst = (ushort)(((cm * alpha) + (cmi * *dst)) / 255); dst++;
				}

				dstRow += dstData.Stride;
				maskRow += maskData.Stride;
			}

			destination.UnlockBits(dstData);
			mask.UnlockBits(maskData);
		}

		/// <summary>
		/// Convolves the bitmap in place with a horizontal kernel and then a vertical one, each sum
		/// divided by its weight. A centre argument is the tap index that lines up with the output
		/// pixel. The work is done in source's own pixel format.
		/// </summary>
		public static void SeparableFilter(Bitmap source, short[] horizontal, int horizontalWeight, short[] vertical, int verticalWeight, int horizontalCenter, int verticalCenter)
		{
			SeparableFilter(source, source.PixelFormat, horizontal, horizontalWeight, vertical, verticalWeight, horizontalCenter, verticalCenter);
		}

		/// <summary>
		/// Only 24bppRgb, 32bppRgb, 32bppArgb and 8bppIndexed match a case; any other format is
		/// locked and unlocked with its pixels unchanged. The 24- and 32-bit passes fold taps that
		/// fall outside the image onto the edge pixel, while the 8-bit passes drop those taps.
		/// </summary>
		private static void SeparableFilter(Bitmap source, PixelFormat format, short[] horizontal, int hdiv, short[] vertical, int vdiv, int centerx, int centery)
		{
			Rectangle rect = new Rectangle(Point.Empty, source.Size);
			using (Bitmap image = new Bitmap(source.Width, source.Height, format))
			{
				BitmapData srcData = source.LockBits(rect, ImageLockMode.ReadWrite, format);
				BitmapData dstData = image.LockBits(rect, ImageLockMode.ReadWrite, format);

				switch (format)
				{
					case PixelFormat.Format24bppRgb:
						{
							Filters.FilterRows24(srcData, dstData, horizontal, hdiv, centerx);
							Filters.FilterColumns24(dstData, srcData, vertical, vdiv, centery);
						}
						break;

					case PixelFormat.Format32bppRgb:
					case PixelFormat.Format32bppArgb:
						{
							Filters.FilterRows32(srcData, dstData, horizontal, hdiv, centerx);
							Filters.FilterColumns32(dstData, srcData, vertical, vdiv, centery);
						}
						break;

					case PixelFormat.Format8bppIndexed:
						{
							Filters.FilterRows(srcData, dstData, horizontal, hdiv, centerx);
							Filters.FilterColumns(dstData, srcData, vertical, vdiv, centery);
						}
						break;
				}

				source.UnlockBits(srcData);
				image.UnlockBits(dstData);
			}
		}

		/// <summary>
		/// Runs only the horizontal convolution, on the 8-bit indexed view of source.
		/// </summary>
		public static void RowFilter(Bitmap source, short[] horizontal, int horizontalWeight, int horizontalCenter)
		{
			Rectangle rect = new Rectangle(Point.Empty, source.Size);
			using (Bitmap image = new Bitmap(source.Width, source.Height, PixelFormat.Format8bppIndexed))
			{
				BitmapData srcData = source.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);
				BitmapData dstData = image.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);

				Filters.FilterRows(srcData, dstData, horizontal, horizontalWeight, horizontalCenter);
				// The pass cannot write into the bitmap it reads, because later outputs still need
				// the original neighbours, so the result is built in the scratch and then copied
				// back.
				Filters.CopyBitmap(dstData, srcData);

				source.UnlockBits(srcData);
				image.UnlockBits(dstData);
			}
		}

		/// <summary>
		/// Uses the same Gaussian kernel in both directions, with div equal to the sum of the taps,
		/// so a flat area away from the edges keeps its value up to integer truncation.
		/// </summary>
		public static void GaussianBlur(Bitmap source, float size)
		{
			int center, sum;
			short[] values = Filters.GetGaussianCurve(size, out center, out sum);
			Filters.SeparableFilter(source, values, sum, values, sum, center, center);
		}

		public static void RowGaussianBlur(Bitmap source, float size)
		{
			int center, sum;
			short[] values = Filters.GetGaussianCurve(size, out center, out sum);
			Filters.RowFilter(source, values, sum, center);
		}

		/// <summary>
		/// Builds 2*radius+1 integer taps, where radius is size rounded up: 255 in the middle and
		/// round(255*exp(-i²/factor)) at distance i, with factor = 2*sigma² and sigma = size/2.5.
		/// For size 2: radius 2, factor 1.28, taps 11, 117, 255, 117, 11, sum 511. Size 0 yields
		/// the single tap 255, which leaves pixels unchanged.
		/// </summary>
		private static short[] GetGaussianCurve(float size, out int radius, out int sum)
		{
			radius = (int)Math.Ceiling(size);
			double factor = 2 * ((size * size) / (RadiusFactor * RadiusFactor));
			short[] values = new short[2 * radius + 1];

			// sum starts with the centre tap, and each side tap is added twice because the curve
			// is mirrored.
			sum = 0xff;
			values[radius] = 0xff;

			for (int i = 1; i <= radius; i++)
			{
				double x = (-1) * i * i;

				// primary gauss curve
				short value = (short)Math.Round(0xff * Math.Exp(x / factor));
				sum += 2 * value;

				values[radius - i] = value;
				values[radius + i] = value;
			}

			return values;
		}

		/// <summary>
		/// Copies Width bytes per row, stepping each bitmap by its own stride, which matches the
		/// one-byte-per-pixel data RowFilter passes in.
		/// </summary>
		private static unsafe void CopyBitmap(BitmapData srcData, BitmapData dstData)
		{
			byte* pSrc = (byte*)srcData.Scan0;
			byte* pDst = (byte*)dstData.Scan0;

			for (int y = srcData.Height - 1; y >= 0; y--)
			{
				byte* src = pSrc;
				byte* dst = pDst;

				for (int x = srcData.Width - 1; x >= 0; x--)
					*dst++ = *src++;

				pSrc += srcData.Stride;
				pDst += dstData.Stride;
			}
		}

		/// <summary>
		/// Output pixel p is the sum of coefs[k]*row[p-center+k], divided by div and truncated to a
		/// byte. Each row is done in three runs: near the start the taps left of pixel 0 are
		/// skipped; in the middle the full kernel applies; near the end the taps past the last
		/// pixel are skipped. Skipped taps add nothing, while div stays the same.
		/// </summary>
		private static unsafe void FilterRows(BitmapData srcData, BitmapData dstData, short[] coefs, int div, int center)
		{
			byte* pSrc = (byte*)srcData.Scan0;
			byte* pDst = (byte*)dstData.Scan0;

			int diameter = coefs.Length;
			// Number of taps that fall on pixels 0 onward for output pixel 0.
			int backIndex = diameter - center;

			fixed (short* pCoefs = &coefs[0])
			{
				for (int y = 0; y < srcData.Height; y++)
				{
					byte* src = pSrc;
					byte* dst = pDst;

					// first columns
					for (int x = 0; x < center; x++)
					{
						int size = backIndex + x;
						short* coef = pCoefs + center - x;
						byte* s = src;

						int temp = (*s++) * (*coef++);
						for (int i = 1; i < size; i++)
							temp += (*s++) * (*coef++);

						*dst++ = (byte)(temp / div);
					}

					// main columns
					for (int x = 0; x < srcData.Width - diameter; x++)
					{
						byte* s = src++;
						short* coef = pCoefs;

						int temp = (*s++) * (*coef++);
						for (int i = diameter - 1; i > 0; i--)
							temp += (*s++) * (*coef++);

						*dst++ = (byte)(temp / div);
					}

					// last columns
					for (int x = 0; x < diameter - center; x++)
					{
						// Output x of this run uses the diameter-x taps that reach from src up to
						// the last pixel. The three runs together write center + (Width -
						// diameter) + (diameter - center) = Width bytes.
						int size = diameter - x;
						byte* s = src++;
						short* coef = pCoefs;

						int temp = (*s++) * (*coef++);
						for (int i = 1; i < size; i++)
							temp += (*s++) * (*coef++);

						*dst++ = (byte)(temp / div);
					}

					pSrc += srcData.Stride;
					pDst += dstData.Stride;
				}
			}
		}

		/// <summary>
		/// Applies the same three-run convolution as FilterRows down each column of 8-bit data. The
		/// source moves by its stride and the destination by its own stride; each column starts one
		/// byte to the right.
		/// </summary>
		private static unsafe void FilterColumns(BitmapData srcData, BitmapData dstData, short[] coefs, int div, int center)
		{
			byte* pSrc = (byte*)srcData.Scan0;
			byte* pDst = (byte*)dstData.Scan0;
			int pStride = srcData.Stride;

			int diameter = coefs.Length;
			int backIndex = diameter - center;

			fixed (short* pCoefs = &coefs[0])
			{
				for (int x = 0; x < srcData.Width; x++)
				{
					byte* src = pSrc;
					byte* dst = pDst;

					// first rows
					for (int y = 0; y < center; y++)
					{
						int size = backIndex + y;
						short* coef = pCoefs + center - y;
						byte* s = src;

						int temp = (*s) * (*coef++);
						s += pStride;

						for (int j = 1; j < size; j++)
						{
							temp += (*s) * (*coef++);
							s += pStride;
						}

						*dst = (byte)(temp / div);
						dst += dstData.Stride;
					}

					// main rows
					for (int y = 0; y < srcData.Height - diameter; y++)
					{
						byte* s = src;
						src += pStride;
						short* coef = pCoefs;

						int temp = (*s) * (*coef++);
						s += pStride;

						for (int j = 1; j < diameter; j++)
						{
							temp += (*s) * (*coef++);
							s += pStride;
						}

						*dst = (byte)(temp / div);
						dst += dstData.Stride;
					}

					// last rows
					for (int y = 0; y < diameter - center; y++)
					{
						int size = diameter - y;
						byte* s = src;
						src += pStride;
						short* coef = pCoefs;

						int temp = (*s) * (*coef++);
						s += pStride;

						for (int j = 1; j < size; j++)
						{
							temp += (*s) * (*coef++);
							s += pStride;
						}

						*dst = (byte)(temp / div);
						dst += dstData.Stride;
					}

					pSrc++;
					pDst++;
				}
			}
		}

		/// <summary>
		/// Convolves rows of three-byte pixels, filtering each byte separately with the same
		/// weights. Taps left of pixel 0 or right of the last pixel are added to that edge pixel's
		/// weight, so every output uses all coefficients. With kernel 11, 255, 11, the first pixel
		/// is (266*s0 + 11*s1)/div and the last is (11*s[W-2] + 266*s[W-1])/div.
		/// </summary>
		private static unsafe void FilterRows24(BitmapData srcData, BitmapData dstData, short[] coefs, int div, int center)
		{
			byte* pSrc = (byte*)srcData.Scan0;
			byte* pDst = (byte*)dstData.Scan0;

			int diameter = coefs.Length;
			int backIndex = diameter - center;

			int height = srcData.Height;
			// Outputs where the whole kernel fits inside the row; together with center leading and
			// backBlank trailing outputs, these add up to Width.
			int middleColumns = srcData.Width - diameter + 1;

			int backBlank = diameter - center - 1;

			fixed (short* pCoefs = &coefs[0])
			{
				for (int y = 0; y < height; y++)
				{
					byte* src = pSrc;
					byte* dst = pDst;

					// first columns
					for (int x = 0; x < center; x++)
					{
						int size = backIndex + x;
						short* coef = pCoefs;
						byte* s = src;

						// renorm first sums coefs 0..center-x, which are the weights of every tap
						// at or left of pixel 0, and applies them all to pixel 0; the loop then
						// uses the following coefficients on the following pixels.
						short renorm = *coef++;
						for (int j = 0; j < center - x; j++)
							renorm += *coef++;

						int temp1 = (*s++) * renorm;
						int temp2 = (*s++) * renorm;
						int temp3 = (*s++) * renorm;

						for (int i = 1; i < size; i++)
						{
							renorm = *coef++;
							temp1 += (*s++) * renorm;
							temp2 += (*s++) * renorm;
							temp3 += (*s++) * renorm;
						}

						*dst++ = (byte)(temp1 / div);
						*dst++ = (byte)(temp2 / div);
						*dst++ = (byte)(temp3 / div);
					}

					// main columns
					for (int x = 0; x < middleColumns; x++)
					{
						byte* s = src;
						src += 3;

						short* coef = pCoefs;

						short renorm = *coef++;
						int temp1 = (*s++) * renorm;
						int temp2 = (*s++) * renorm;
						int temp3 = (*s++) * renorm;

						int i = diameter;
						while (--i > 0)
						{
							renorm = *coef++;
							temp1 += (*s++) * renorm;
							temp2 += (*s++) * renorm;
							temp3 += (*s++) * renorm;
						}

						*dst++ = (byte)(temp1 / div);
						*dst++ = (byte)(temp2 / div);
						*dst++ = (byte)(temp3 / div);
					}

					// last columns
					for (int x = 0; x < backBlank; x++)
					{
						// The first width taps fall on pixels up to the second-to-last, and the
						// remaining coefficients are summed and applied to the last pixel of the
						// row.
						int width = diameter - 2 - x;
						byte* s = src;
						src += 3;

						short* coef = pCoefs;
						short renorm = *coef++;

						int temp1 = (*s++) * renorm;
						int temp2 = (*s++) * renorm;
						int temp3 = (*s++) * renorm;

						for (int i = 1; i < width; i++)
						{
							renorm = *coef++;
							temp1 += (*s++) * renorm;
							temp2 += (*s++) * renorm;
							temp3 += (*s++) * renorm;
						}

						renorm = *coef++;
						for (int i = width + 1; i < diameter; i++)
							renorm += *coef++;

						temp1 += (*s++) * renorm;
						temp2 += (*s++) * renorm;
						temp3 += (*s) * renorm;

						*dst++ = (byte)(temp1 / div);
						*dst++ = (byte)(temp2 / div);
						*dst++ = (byte)(temp3 / div);
					}

					pSrc += srcData.Stride;
					pDst += dstData.Stride;
				}
			}
		}

		/// <summary>
		/// Column version of FilterRows24 with the same edge folding; each column is a three-byte
		/// strip, and the next one starts 3 bytes to the right.
		/// </summary>
		private static unsafe void FilterColumns24(BitmapData srcData, BitmapData dstData, short[] coefs, int div, int center)
		{
			byte* pSrc = (byte*)srcData.Scan0;
			byte* pDst = (byte*)dstData.Scan0;

			int pStride = srcData.Stride;
			// After three bytes are read with two increments, adding stride - 2 lands on the same
			// pixel one row down; index2 does the same for the destination.
			int index = pStride - 3 + 1;
			int index2 = dstData.Stride - 3 + 1;

			int diameter = coefs.Length;
			int backIndex = diameter - center;

			int width = srcData.Width;
			int middleRows = srcData.Height - diameter + 1;

			int backBlank = diameter - center - 1;

			fixed (short* pCoefs = &coefs[0])
			{
				for (int x = 0; x < width; x++)
				{
					byte* src = pSrc;
					byte* dst = pDst;

					// first rows
					for (int y = 0; y < center; y++)
					{
						int size = backIndex + y;
						short* coef = pCoefs;
						byte* s = src;

						short renorm = *coef++;
						for (int j = 0; j < center - y; j++)
							renorm += *coef++;

						int temp1 = (*s) * renorm; s++;
						int temp2 = (*s) * renorm; s++;
						int temp3 = (*s) * renorm; s += index;

						for (int i = 1; i < size; i++)
						{
							renorm = *coef++;
							temp1 += (*s) * renorm; s++;
							temp2 += (*s) * renorm; s++;
							temp3 += (*s) * renorm; s += index;
						}

						*dst++ = (byte)(temp1 / div);
						*dst++ = (byte)(temp2 / div);
						*dst = (byte)(temp3 / div);
						dst += index2;
					}

					// main rows
					for (int y = 0; y < middleRows; y++)
					{
						byte* s = src; src += pStride;
						short* coef = pCoefs;

						short renorm = *coef++;
						int temp1 = (*s) * renorm; s++;
						int temp2 = (*s) * renorm; s++;
						int temp3 = (*s) * renorm; s += index;

						int i = diameter;
						while (--i > 0)
						{
							renorm = *coef++;
							temp1 += (*s) * renorm; s++;
							temp2 += (*s) * renorm; s++;
							temp3 += (*s) * renorm; s += index;
						}

						*dst++ = (byte)(temp1 / div);
						*dst++ = (byte)(temp2 / div);
						*dst = (byte)(temp3 / div);
						dst += index2;
					}

					// last rows
					for (int y = 0; y < backBlank; y++)
					{
						int height = diameter - 2 - y;

						byte* s = src; src += pStride;
						short* coef = pCoefs;

						short renorm = *coef++;
						int temp1 = (*s) * renorm; s++;
						int temp2 = (*s) * renorm; s++;
						int temp3 = (*s) * renorm; s += index;

						for (int i = 1; i < height; i++)
						{
							renorm = *coef++;
							temp1 += (*s) * renorm; s++;
							temp2 += (*s) * renorm; s++;
							temp3 += (*s) * renorm; s += index;
						}

						renorm = *coef++;
						for (int i = height + 1; i < diameter; i++)
							renorm += *coef++;

						temp1 += (*s) * renorm; s++;
						temp2 += (*s) * renorm; s++;
						temp3 += (*s) * renorm;

						*dst++ = (byte)(temp1 / div);
						*dst++ = (byte)(temp2 / div);
						*dst = (byte)(temp3 / div);
						dst += index2;
					}

					pSrc += 3;
					pDst += 3;
				}
			}
		}

		/// <summary>
		/// Same as FilterRows24 with four bytes per pixel; all four bytes, including alpha in
		/// 32bppArgb, are filtered independently with identical weights.
		/// </summary>
		private static unsafe void FilterRows32(BitmapData srcData, BitmapData dstData, short[] coefs, int div, int center)
		{
			byte* pSrc = (byte*)srcData.Scan0;
			byte* pDst = (byte*)dstData.Scan0;

			int diameter = coefs.Length;
			int backIndex = diameter - center;

			int height = srcData.Height;
			int middleColumns = srcData.Width - diameter + 1;

			int backBlank = diameter - center - 1;

			fixed (short* pCoefs = &coefs[0])
			{
				for (int y = 0; y < height; y++)
				{
					byte* src = pSrc;
					byte* dst = pDst;

					// first columns
					for (int x = 0; x < center; x++)
					{
						int size = backIndex + x;
						short* coef = pCoefs;
						byte* s = src;

						short renorm = *coef++;
						for (int j = 0; j < center - x; j++)
							renorm += *coef++;

						int temp1 = (*s++) * renorm;
						int temp2 = (*s++) * renorm;
						int temp3 = (*s++) * renorm;
						int temp4 = (*s++) * renorm;

						for (int i = 1; i < size; i++)
						{
							renorm = *coef++;
							temp1 += (*s++) * renorm;
							temp2 += (*s++) * renorm;
							temp3 += (*s++) * renorm;
							temp4 += (*s++) * renorm;
						}

						*dst++ = (byte)(temp1 / div);
						*dst++ = (byte)(temp2 / div);
						*dst++ = (byte)(temp3 / div);
						*dst++ = (byte)(temp4 / div);
					}

					// main columns
					for (int x = 0; x < middleColumns; x++)
					{
						byte* s = src;
						src += 4;

						short* coef = pCoefs;

						short renorm = *coef++;
						int temp1 = (*s++) * renorm;
						int temp2 = (*s++) * renorm;
						int temp3 = (*s++) * renorm;
						int temp4 = (*s++) * renorm;

						for (int i = 1; i < diameter; i++)
						{
							renorm = *coef++;
							temp1 += (*s++) * renorm;
							temp2 += (*s++) * renorm;
							temp3 += (*s++) * renorm;
							temp4 += (*s++) * renorm;
						}

						*dst++ = (byte)(temp1 / div);
						*dst++ = (byte)(temp2 / div);
						*dst++ = (byte)(temp3 / div);
						*dst++ = (byte)(temp4 / div);
					}

					// last columns
					for (int x = 0; x < backBlank; x++)
					{
						int width = diameter - 2 - x;
						byte* s = src;
						src += 4;

						short* coef = pCoefs;
						short renorm = *coef++;

						int temp1 = (*s++) * renorm;
						int temp2 = (*s++) * renorm;
						int temp3 = (*s++) * renorm;
						int temp4 = (*s++) * renorm;

						for (int i = 1; i < width; i++)
						{
							renorm = *coef++;
							temp1 += (*s++) * renorm;
							temp2 += (*s++) * renorm;
							temp3 += (*s++) * renorm;
							temp4 += (*s++) * renorm;
						}

						renorm = *coef++;
						for (int i = width + 1; i < diameter; i++)
							renorm += *coef++;

						temp1 += (*s++) * renorm;
						temp2 += (*s++) * renorm;
						temp3 += (*s++) * renorm;
						temp4 += (*s) * renorm;

						*dst++ = (byte)(temp1 / div);
						*dst++ = (byte)(temp2 / div);
						*dst++ = (byte)(temp3 / div);
						*dst++ = (byte)(temp4 / div);
					}

					pSrc += srcData.Stride;
					pDst += dstData.Stride;
				}
			}
		}

		/// <summary>
		/// Column version of FilterRows32. index is stride - 3 because the fourth byte is read
		/// without a step, so adding it lands on the same pixel one row down.
		/// </summary>
		private static unsafe void FilterColumns32(BitmapData srcData, BitmapData dstData, short[] coefs, int div, int center)
		{
			byte* pSrc = (byte*)srcData.Scan0;
			byte* pDst = (byte*)dstData.Scan0;

			int pStride = srcData.Stride;
			int index = pStride - 4 + 1;
			int index2 = dstData.Stride - 4 + 1;

			int diameter = coefs.Length;
			int backIndex = diameter - center;

			int width = srcData.Width;
			int middleRows = srcData.Height - diameter + 1;

			int backBlank = diameter - center - 1;

			fixed (short* pCoefs = &coefs[0])
			{
				for (int x = 0; x < width; x++)
				{
					byte* src = pSrc;
					byte* dst = pDst;

					// first rows
					for (int y = 0; y < center; y++)
					{
						int size = backIndex + y;
						short* coef = pCoefs;
						byte* s = src;

						short renorm = *coef++;
						for (int j = 0; j < center - y; j++)
							renorm += *coef++;

						int temp1 = (*s++) * renorm;
						int temp2 = (*s++) * renorm;
						int temp3 = (*s++) * renorm;
						int temp4 = (*s) * renorm; s += index;

						for (int i = 1; i < size; i++)
						{
							renorm = *coef++;
							temp1 += (*s++) * renorm;
							temp2 += (*s++) * renorm;
							temp3 += (*s++) * renorm;
							temp4 += (*s) * renorm; s += index;
						}

						*dst++ = (byte)(temp1 / div);
						*dst++ = (byte)(temp2 / div);
						*dst++ = (byte)(temp3 / div);
						*dst = (byte)(temp4 / div);
						dst += index2;
					}

					// main rows
					for (int y = 0; y < middleRows; y++)
					{
						byte* s = src; src += pStride;
						short* coef = pCoefs;

						short renorm = *coef++;
						int temp1 = (*s++) * renorm;
						int temp2 = (*s++) * renorm;
						int temp3 = (*s++) * renorm;
						int temp4 = (*s) * renorm; s += index;

						for (int k = 1; k < diameter; k++)
						{
							renorm = *coef++;
							temp1 += (*s++) * renorm;
							temp2 += (*s++) * renorm;
							temp3 += (*s++) * renorm;
							temp4 += (*s) * renorm; s += index;
						}

						*dst++ = (byte)(temp1 / div);
						*dst++ = (byte)(temp2 / div);
						*dst++ = (byte)(temp3 / div);
						*dst = (byte)(temp4 / div);
						dst += index2;
					}

					// last rows
					for (int y = 0; y < diameter - center - 1; y++)
					{
						int height = diameter - 2 - y;

						byte* s = src; src += pStride;
						short* coef = pCoefs;

						short renorm = *coef++;
						int temp1 = (*s++) * renorm;
						int temp2 = (*s++) * renorm;
						int temp3 = (*s++) * renorm;
						int temp4 = (*s) * renorm; s += index;

						for (int j = 1; j < height; j++)
						{
							renorm = *coef++;
							temp1 += (*s++) * renorm;
							temp2 += (*s++) * renorm;
							temp3 += (*s++) * renorm;
							temp4 += (*s) * renorm; s += index;
						}

						renorm = *coef++;
						for (int j = height + 1; j < diameter; j++)
							renorm += *coef++;

						temp1 += (*s++) * renorm;
						temp2 += (*s++) * renorm;
						temp3 += (*s++) * renorm;
						temp4 += (*s) * renorm;

						*dst++ = (byte)(temp1 / div);
						*dst++ = (byte)(temp2 / div);
						*dst++ = (byte)(temp3 / div);
						*dst = (byte)(temp4 / div);
						dst += index2;
					}

					pSrc += 4;
					pDst += 4;
				}
			}
		}
	}
}
