/*
 * Numbers Canon property tags in two layouts: plain tags below 0x10000, and composite values whose
 * low 16 bits repeat a plain tag. The composite members are built on CameraSettings (0x1),
 * ShotInformation (0x4) or CustomFunctions (0xF), and each carries a second number in the bits
 * above. For example, MacroMode 0x10001 splits into 0x0001 below and 1 above, so it belongs to the
 * CameraSettings group.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum CanonPropertyTag
    {
        CameraSettings = 0x1,
        FocalLength = 0x2,
        ShotInformation = 0x4,
        ImageType = 0x6,
        FirmwareVersion = 0x7,
        ImageNumber = 0x8,
        OwnerName = 0x9,
        ColorInformation = 0xA,
        SerialNumber = 0xC,
        FileLength = 0xE,
        CustomFunctions = 0xF,
        PictureInfo = 0x12,
        CustomFunctionsEx = 0x90,
        FileInfo = 0x93,
        ColorInfo = 0xA0,
        WhiteBalanceTable = 0xA9,
        ColorTemperature = 0xAE,
        ThumbnailInfo = 0xB6,
        MacroMode = 0x10001,
        SelfTimer = 0x20001,
        Quality = 0x30001,
        FlashMode = 0x40001,
        DriveMode = 0x50001,
        FocusMode = 0x70001,
        ImageSize = 0xA0001,
        EasyShoot = 0xB0001,
        DigitalZoom = 0xC0001,
        Contrast = 0xD0001,
        Saturation = 0xE0001,
        Sharpness = 0xF0001,
        Iso = 0x100001,
        MeteringMode = 0x110001,
        FocusType = 0x120001,
        AutofocusPoint = 0x130001,
        ExposureMode = 0x140001,
        FocalLengthLong = 0x170001,
        FocalLengthShort = 0x180001,
        FocalUnitsPerMm = 0x190001,
        FlashActivity = 0x1C0001,
        Flash = 0x1D0001,
        Focus = 0x200001,
        /// <summary>
        /// WhiteBalance starts the group whose low 16 bits are 0x0004. Its upper part, 7, equals
        /// FocusMode's, so both halves are needed to tell the two apart.
        /// </summary>
        WhiteBalance = 0x70004,
        ContinuousBurstSequence = 0x90004,
        AutofocusPointEx = 0xE0004,
        FlashBias = 0xF0004,
        SubjectDistance = 0x130004,
        /// <summary>
        /// From here the low 16 bits are 0x000F, matching CustomFunctions, and the upper part
        /// counts from 1 to 0xD.
        /// </summary>
        NoiseReduction = 0x1000F,
        AELockButton = 0x2000F,
        MirrorLockup = 0x3000F,
        TvAvExposureLevel = 0x4000F,
        AvAssistLight = 0x5000F,
        AvModeShutter = 0x6000F,
        AEBSequence = 0x7000F,
        ShutterCurtainSync = 0x8000F,
        LensAFStopButton = 0x9000F,
        AutoReductionFillFlash = 0xA000F,
        MenuButtonReturnPosition = 0xB000F,
        SetButtonFunction = 0xC000F,
        SensorCleaning = 0xD000F
    }
}
