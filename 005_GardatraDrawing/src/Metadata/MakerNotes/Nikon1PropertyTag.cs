/*
 * Numbers Nikon1 property tags from 0x3 to 0xB; most carry an IfdProperty attribute naming the
 * Nikon1 enum that gives their value names.
 */
using System;

namespace Gardatra.Drawing.Metadata.MakerNotes
{
	public enum Nikon1PropertyTag
	{
        [IfdProperty(IfdPropertyCategory.None, typeof(Nikon1Quality))]
        Quality = 0x3,
        [IfdProperty(IfdPropertyCategory.None, typeof(Nikon1ColorMode))]
        ColorMode = 0x4,
        [IfdProperty(IfdPropertyCategory.None, typeof(Nikon1ImageAdjustment))]
        ImageAdjustment = 0x5,
        [IfdProperty(IfdPropertyCategory.None, typeof(Nikon1SensorSensitivity))]
        SensorSensitivity = 0x6,
        [IfdProperty(IfdPropertyCategory.None, typeof(Nikon1WhiteBalance))]
        WhiteBalance = 0x7,
        /// <summary>
        /// Focus and DigitalZoom carry no attribute, and 0x9 has no member.
        /// </summary>
        Focus = 0x8,
        DigitalZoom = 0xA,
        [IfdProperty(IfdPropertyCategory.None, typeof(Nikon1Converter))]
        Converter = 0xB
	}
}
