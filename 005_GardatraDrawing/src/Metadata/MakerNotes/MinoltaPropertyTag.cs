/*
 * Numbers Minolta property tags and attaches metadata to some of them. IfdProperty names either a
 * sibling enum, such as MinoltaQuality, or a converter class for a tag's value. Browsable(false)
 * marks tags that are not meant to be shown.
 */
using System;
using System.ComponentModel;
using Gardatra.Drawing.Metadata.Converters;

namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum MinoltaPropertyTag
    {
        [IfdProperty(IfdPropertyCategory.None, typeof(MinoltaVersionIfdConverter))]
        Version = 0x0000,
        CameraSettings = 0x1,
        CameraSettingsEx = 0x3,
        [Browsable(false)]
        AdditionalSettings = 0x10,
        Stabilization = 0x18,
        CompressedImageSize = 0x40, 
        [IfdProperty(IfdPropertyCategory.None, typeof(ImageIfdConverter))]
        Thumbnail = 0x81,
        [Browsable(false)]
        ThumbnailOffset = 0x88,
        [Browsable(false)]
        ThumbnailLength = 0x89,
        [IfdProperty(IfdPropertyCategory.None, typeof(MinoltaColorMode))]
        ColorMode = 0x101,
        /// <summary>
        /// ImageQuality and ImageQualityEx both map to MinoltaQuality, so their values share one
        /// set of names.
        /// </summary>
        [IfdProperty(IfdPropertyCategory.None, typeof(MinoltaQuality))]
        ImageQuality = 0x102,
        [IfdProperty(IfdPropertyCategory.None, typeof(MinoltaQuality))]
        ImageQualityEx = 0x103,
        [IfdProperty(IfdPropertyCategory.None, typeof(MinoltaLensType))]
        LensType = 0x10c,        
        PrintImageMatching = 0x0E00,
        CameraSettingsEx2 = 0x0F00,
    }
}
