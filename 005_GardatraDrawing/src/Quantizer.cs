using System.Diagnostics;
using System.Collections;
using System.Drawing;
using System.Globalization;

namespace Gardatra.Drawing
{
    /// <summary>
    /// Quantizer Error
    /// </summary>
    internal enum ResQuantizerError : int
    {
        /// <summary>
        /// Members take implicit values 0, 1 and 2, so reordering changes each one's number.
        /// </summary>
        TooManyColors,
        WrongBitCount,
        InvalidPaletteIndex
    }

    /// <summary>
    /// Image quantizing methods.
    /// </summary>
    public sealed class Quantizer
    {
        /// <summary>
        /// Creates a new instance of the <see cref="Quantizer"/> class.
        /// </summary>
        private Quantizer()
        {
        }

        /// <summary>
        /// Quantize image using Octree algorithm.
        /// </summary>
        /// <param name="source">source image to quantize.</param>
        /// <param name="maxColors">
        /// colors - The maximum number of colors to return
        /// Any number of colors, but the actual color count is defined upwards so that the nearest
        /// value can be represented by 1 bit.
        /// For example a specification for 12 colors will result in a palette of 16 colors. 17 to 32 colors
        /// in a palette of 32 colors.
        /// </param>
        /// <param name="maxColorBits">colorBits - The number of significant bits </param>
        /// <returns>The quantized image, overlaid with a new palette</returns>
        public static Bitmap OctreeQuantize(Image source, int maxColors, int maxColorBits)
        {
            // These checks run only in debug builds. Release builds pass out-of-range values
            // straight to OctreeQuantizer.
            Debug.Assert((maxColorBits <= 8) && (maxColorBits > 0),
                string.Format(CultureInfo.InvariantCulture,
                Messages.Message[ResQuantizerError.WrongBitCount], maxColorBits), "colorBits");

            // Accepted colour counts are 1 to 256, and bit counts 1 to 8.
            Debug.Assert((maxColors <= 256) && (maxColors > 0),
                string.Format(CultureInfo.InvariantCulture,
                Messages.Message[ResQuantizerError.WrongBitCount], maxColors), "colors");

            // Construct the octree quantizer
            OctreeQuantizer quantizer = new OctreeQuantizer(maxColors, maxColorBits);

            // Quantize and return the image
            return quantizer.Quantize(source);
        }

        /// <summary>
        /// Quantize image using an existing palette.
        /// </summary>
        /// <param name="source">source image to quantize.</param>
        /// <param name="palette">palette of colors to quantize to.</param>
        /// <returns>The image quantized to the palette.</returns>
        public static Bitmap PaletteQuantize(Image source, ArrayList palette)
        {
            // Construct the quantizer
            PaletteQuantizer quantizer = new PaletteQuantizer(palette);

            // Quantize and return the image
            return quantizer.Quantize(source);
        }
    }
}
