/*
 * Numbers Pentax property tags and attaches metadata to many of them. IfdProperty names either a
 * sibling enum, such as PentaxMode, or a converter class for a tag's value, and Browsable(false)
 * marks tags that are not meant to be shown. Several tags share one type, so changing that type
 * changes each tag that uses it.
 */
using System.ComponentModel;
using Gardatra.Drawing.Metadata.Converters;

namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum PentaxPropertyTag
    {
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxMode))]
        Mode = 1,
        /// <summary>
        /// PreviewImageSize and RawImageSize both use SizeIfdConverter.
        /// </summary>
        [IfdProperty(IfdPropertyCategory.None, typeof(SizeIfdConverter))]
        PreviewImageSize = 2,
        /// <summary>
        /// PreviewImageLength and PreviewImageOffset are hidden; PreviewImageSize above is the
        /// visible preview tag.
        /// </summary>
        [Browsable(false)]
        PreviewImageLength = 3,
        [Browsable(false)]
        PreviewImageOffset = 4,
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxDateIfdConverter))]
        Date = 6,
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxTimeIfdConverter))]
        Time = 7,
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxQuality))]
        Quality = 8,
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxImageSizeIfdConverter))]
        ImageSize = 9,
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxPictureMode))]
        PictureMode = 11,
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxFlashMode))]
        FlashMode = 12,
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxFocusMode))]
        FocusMode = 13,
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxAutoAutofocusPoint))]
        AutoAutofocusPoint = 15,
        /// <summary>
        /// FocusPosition has no attribute, unlike the tags around it, and 17 has no member.
        /// </summary>
        FocusPosition = 16,
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxExposureIfdConverter))]
        ExposureTime = 18,
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxApertureIfdConverter))]
        FNumber = 19,
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxIsoIfdConverter))]
        Iso = 20,
        ExposureCompensation = 22,
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxMeteringMode))]
        MeteringMode = 23,
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxWhiteBalance))]
        WhiteBalance = 25,
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxWhiteBalanceMode))]
        WhiteBalanceMode = 26,
        BlueBalance = 27,
        RedBalance = 28,
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxFocalLengthIfdConverter))]
        FocalLength = 29,
        DigitalZoom = 30,
        /// <summary>
        /// Saturation, Contrast and Sharpness all use PentaxLevelIfdConverter, so a single change
        /// to it alters all three tags.
        /// </summary>
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxLevelIfdConverter))]
        Saturation = 31,
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxLevelIfdConverter))]
        Contrast = 32,
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxLevelIfdConverter))]
        Sharpness = 33,
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxWorldTimeLocation))]
        WorldTimeLocation = 34,
        /// <summary>
        /// HometownCity and DestinationCity share PentaxCity. HometownDst and DestinationDst share
        /// PentaxBoolean, whose No is 0 and Yes is 1.
        /// </summary>
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxCity))]
        HometownCity = 35,
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxCity))]
        DestinationCity = 36,
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxBoolean))]
        HometownDst = 37,
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxBoolean))]
        DestinationDst = 38,
        FrameNumber = 41,
        [IfdProperty(IfdPropertyCategory.None, typeof(SizeIfdConverter))]
        RawImageSize = 57,
        [IfdProperty(IfdPropertyCategory.None, typeof(PentaxLensTypeIfdConverter))]
        LensType = 63,
        /// <summary>
        /// Tags from here sit in the higher range 0x200 to 0x1001 and carry no IfdProperty
        /// attribute.
        /// </summary>
        BlackPoint = 0x200,
        WhitePoint = 0x201,
        [Browsable(false)]
        DataDump = 0x3fe,
        ToneCurve = 0x402,
        ToneCurves = 0x403,
        PrintImageMatching = 0x0E00,
        /// <summary>
        /// HometownCityCode and DestinationCityCode are separate tags from HometownCity 35 and
        /// DestinationCity 36.
        /// </summary>
        HometownCityCode = 0x1000,
        DestinationCityCode = 0x1001
    }
}
