/*
 * Numbers FujiFilm property tags. Only Version carries an IfdProperty attribute, and that
 * attribute names VersionIfdConverter as its type.
 */
using System;
using Gardatra.Drawing.Metadata.Converters;

namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum FujiFilmPropertyTag
    {
        [IfdProperty(IfdPropertyCategory.None, typeof(VersionIfdConverter))]
        Version = 0x0000,
        /// <summary>
        /// The remaining tags sit in bands by high byte: 0x10xx, 0x11xx and 0x13xx.
        /// </summary>
        Quality = 0x1000,
        Sharpness = 0x1001,
        WhiteBalance = 0x1002,
        ColorSaturation = 0x1003,
        Contrast = 0x1004,
        FlashMode = 0x1010,
        FlashStrength = 0x1011,
        Macro = 0x1020,
        FocusMode = 0x1021,
        SlowSynchronization = 0x1030,
        PictureMode = 0x1031,
        AutoBracketing = 0x1100,
        BlurWarning = 0x1300,
        FocusWarning = 0x1301,
        AutoExposureWarning    = 0x1302
    }
}
