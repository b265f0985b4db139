using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;

namespace Gardatra.Drawing
{
    /// <summary>
    /// Maps each pixel to the nearest entry of a fixed palette. Matches are cached by ARGB value,
    /// so each distinct colour scans the palette only once.
    /// </summary>
    internal class PaletteQuantizer : QuantizerBase
    {
        /// <summary>
        /// Maps a pixel's 32-bit ARGB value to the palette index chosen for it. It grows by one
        /// entry per distinct colour seen.
        /// </summary>
        private Hashtable _colorMap;
        private Color[] _colors;

        /// <summary>
        /// Construct the quantizer
        /// </summary>
        /// <param name="palette">The color palette to quantize to.</param>
        /// Palette can't be modified after initalization.
        public PaletteQuantizer(ArrayList palette)
            : base(true)
        {
            _colorMap = new Hashtable();
            _colors = new Color[palette.Count];
            // Copied into an array, so later changes to the caller's list do not alter matching.
            palette.CopyTo(_colors);
        }

        /// <summary>
        /// Get the quantized pixel
        /// </summary>
        /// <param name="pixel"></param>
        /// Finds the closest color from palette.
        /// <returns></returns>
        [CLSCompliant(false)]
        protected override unsafe byte QuantizePixel(Color32* pixel)
        {
            // Stays 0 when a transparent pixel finds no zero-alpha palette entry.
            byte colorIndex = 0;
            int colorHash = (*pixel).ARGB;

            // Have we already matched this color?
            if (_colorMap.ContainsKey(colorHash))
            {
                colorIndex = (byte)_colorMap[colorHash];
            }
            else
            {
                // Fully transparent pixels ignore their RGB and take the first zero-alpha palette
                // entry.
                if ((*pixel).Alpha == 0)
                {
                    // Transparent. Look for first 0-alpha entry in palette
                    for (int index = 0; index < _colors.Length; index++)
                    {
                        if (_colors[index].A == 0)
                        {
                            colorIndex = (byte)index;
                            break;
                        }
                    }
                }
                else
                {
                    int leastDistance = Int32.MaxValue;

                    int red = (*pixel).Red;
                    int green = (*pixel).Green;
                    int blue = (*pixel).Blue;

                    Color paletteColor;

                    // Loop through the entire palette, looking for the closest color match
                    for (int index = 0; index < _colors.Length; index++)
                    {
                        paletteColor = _colors[index];

                        int redDistance = paletteColor.R - red;
                        int greenDistance = paletteColor.G - green;
                        int blueDistance = paletteColor.B - blue;

                        // Squared RGB distance; alpha is ignored. For example, (10,20,30) against
                        // (13,16,30) gives 9+16+0 = 25. The maximum, 3*255*255 = 195075, fits in
                        // an int.
                        int distance =
                            (redDistance * redDistance) +
                            (greenDistance * greenDistance) +
                            (blueDistance * blueDistance);

                        // Strict less-than keeps the earliest entry when two entries are equally
                        // close.
                        if (distance < leastDistance)
                        {
                            colorIndex = (byte)index;
                            leastDistance = distance;

                            // And if it's an exact match, exit the loop
                            if (distance == 0)
                                break;
                        }
                    }
                }

                // Cached after matching, so later pixels with the same ARGB value return this
                // index without a scan.
                _colorMap.Add(colorHash, colorIndex);
            }

            return colorIndex;
        }

        /// <summary>
        /// Retrieve the palette for the quantized image
        /// </summary>
        /// <param name="palette">Any old palette, this is overrwritten</param>
        /// <returns>The new color palette</returns>
        protected override ColorPalette GetPalette(ColorPalette palette)
        {
            // The supplied palette must have at least _colors.Length entries. Entries past that
            // count keep their old values.
            for (int index = 0; index < _colors.Length; index++)
                palette.Entries[index] = _colors[index];

            return palette;
        }
    }
}
