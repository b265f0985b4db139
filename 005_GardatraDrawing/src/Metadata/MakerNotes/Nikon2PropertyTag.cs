/*
 * Numbers Nikon2 property tags and attaches metadata to some of them. IfdProperty names either a
 * sibling enum or a converter class for a tag's value, and Browsable(false) marks tags that are
 * not meant to be shown. Tag values mix decimal and hex literals; for example, AuxiliaryLens 130
 * is 0x82, which sits between 0x81 and 0x83.
 */
using System;
using System.ComponentModel;
using Gardatra.Drawing.Metadata.Converters;

namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum Nikon2PropertyTag
    {
        [IfdProperty(IfdPropertyCategory.None, typeof(NikonVersionIfdConverter))]
        Version = 1,
        /// <summary>
        /// EffectiveIso and IsoSetting share NikonIsoIfdConverter, so a change to it affects both
        /// tags.
        /// </summary>
        [IfdProperty(IfdPropertyCategory.None, typeof(NikonIsoIfdConverter))]
        EffectiveIso = 2,
        [IfdProperty(IfdPropertyCategory.None, typeof(Nikon2ColorMode))]
        ColorMode = 3,
        [IfdProperty(IfdPropertyCategory.None, typeof(Nikon2Quality))]
        Quality = 4,
        [IfdProperty(IfdPropertyCategory.None, typeof(Nikon2WhiteBalance))]
        WhiteBalance = 5,
        [IfdProperty(IfdPropertyCategory.None, typeof(Nikon2Sharpness))]
        Sharpness = 6,
        [IfdProperty(IfdPropertyCategory.None, typeof(Nikon2FocusMode))]
        FocusMode = 7,
        [IfdProperty(IfdPropertyCategory.None, typeof(Nikon2FlashSetting))]
        FlashSetting = 8,
        FlashMode = 9,
        WhiteBalanceFineTune = 0xB,
        WhiteBalanceRBCoefficients = 0xC,
        ExposureDifference = 0xE,
        SelectedIso = 0xF,
        /// <summary>
        /// DataDump, ThumbnailIfdOffset, ThumbnailSize, CaptureEditorData and NikonCaptureOffsets
        /// are the hidden tags in this enum.
        /// </summary>
        [Browsable(false)]
        DataDump = 0x10,
        [Browsable(false)]
        ThumbnailIfdOffset = 0x11,
        FlashExposureCompensation = 0x12,
        [IfdProperty(IfdPropertyCategory.None, typeof(NikonIsoIfdConverter))]
        IsoSetting = 0x13,
        ImageRectangle = 0x16,
        FlashExposureBracketValue = 0x18,
        ExposureBracketValue = 0x19,
        [IfdProperty(IfdPropertyCategory.None, typeof(Nikon2ImageAdjustment))]
        ImageAdjustment = 0x80,
        [IfdProperty(IfdPropertyCategory.None, typeof(Nikon2ToneCompensation))]
        ToneCompensation = 0x81,
        [IfdProperty(IfdPropertyCategory.None, typeof(Nikon2AuxiliaryLens))]
        AuxiliaryLens = 130,
        [IfdProperty(IfdPropertyCategory.None, typeof(Nikon2LensType))]
        LensType = 0x83,
        Lens = 0x84,
        ManualFocusDistance = 0x85,
        DigitalZoom = 0x86,
        [IfdProperty(IfdPropertyCategory.None, typeof(Nikon2FlashType))]
        FlashType = 0x87,
        [IfdProperty(IfdPropertyCategory.None, typeof(Nikon2AutofocusPosition))]
        AutofocusFocusPosition = 0x88,
        Bracketing = 0x89,
        /// <summary>
        /// Curve 140 is 0x8C and CurveEx 150 is 0x96, so these decimal entries keep the values in
        /// ascending order.
        /// </summary>
        Curve = 140,
        ColorModeEx = 0x8d,
        SceneMode = 0x8f,
        LightType = 0x90,
        HueAdjustment = 0x92,
        SaturationAdjustment = 0x94,
        NoiseReduction = 0x95,
        CurveEx = 150,
        ColorBalanceEx = 0x97,
        [Browsable(false)]
        ThumbnailSize = 0x99,
        /// <summary>
        /// SerialNumber 160 is 0xA0, ImageOptimization 169 is 0xA9 and Saturation 170 is 0xAA,
        /// which keeps the order before VariProgram 0xab.
        /// </summary>
        SerialNumber = 160,
        ShutterCount = 0xa7,
        ImageOptimization = 169,
        Saturation = 170,
        VariProgram = 0xab,
        /// <summary>
        /// The last three tags leave the low range and take 0x0E00 to 0x0E0E.
        /// </summary>
        PrintImageMatching = 0x0E00,
        [Browsable(false)]
        CaptureEditorData = 0x0E01,
        [Browsable(false)]
        NikonCaptureOffsets = 0x0E0E
    }
}
