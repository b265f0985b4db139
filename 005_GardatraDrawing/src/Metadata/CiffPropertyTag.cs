using System;
using System.ComponentModel;

namespace Gardatra.Drawing.Metadata
{
    /// <summary>
    /// CIFF Metadata specification
    /// </summary>
    public enum CiffPropertyTag : int
    {
        #region CCD Information

        /// <summary>
        /// (0x1803[6147]) Image Format
        /// <para>ASCII[64]</para> <para>(Offset: 16)</para>
        /// <para>Image format in text form.
        /// (ex. "CanonJPEG" +32byte null padding)</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.ImageDataStructure)]
        ImageFormat = 0x1803,

        /// <summary>
        /// (0x1810[6160]) Image Info #2
        /// <para>SHORT[20]</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.ImageDataStructure)]
        ImageInfo = 0x1810,

        /// <summary>
        /// (0x0815[2069]) Image Type
        /// <para>ASCII[32]</para> <para>(Offset: 13)</para>
        /// <para>This is identical to the ImageType section at CRW header.
        /// (ex: 1: "CRW_3.CRW" or 0)</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.FileDataStructure)]
        ImageType = 0x0815,

        /// <summary>
        /// (0x1038[4152]) Camera Object Information
        /// <para>BYTE[16]</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.FileDataStructure)]
        PictureInfo = 0x1038,

        /// <summary>
        /// (0x2005[8197]) TIFFPR_RAW_DATA
        /// </summary>
        [Browsable(false)]
        [IfdProperty(IfdPropertyCategory.FileDataStructure)]
        RawData = 0x2005,

        /// <summary>
        /// (0x2007[8199]) TIFFPR_THUMBNAIL_IMAGE
        /// </summary>
        [IfdProperty(IfdPropertyCategory.FileDataStructure, typeof(Metadata.Converters.ImageIfdConverter))]
        JpegFromRaw = 0x2007,

        /// <summary>
        /// (0x0805[2053]) Can be used as a description ex. "Canon PowerShot S10"
        /// <para>ASCII[64?]</para> <para>(Offset: 5)</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.DocumentInformation)]
        Description = 0x0805,

        /// <summary>
        /// (0x080A[2058]) Model Name ex. "Canon PowerShot S10"
        /// <para>ASCII[40?]</para> <para>(Offset: 10)</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.DocumentInformation)]
        ModelName = 0x080a,

        /// <summary>
        /// (0x080B[2059]) Firmware Version ex. "Firmware Version 1.00"
        /// <para>ASCII[32?]</para> <para>(Offset: 11)</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.DocumentInformation)]
        FirmwareVersion = 0x080b,

        /// <summary>
        /// (0x080C[2060]) ex. "CanonCamera System R00.00.14"
        /// <para>ASCII[32?]</para> <para>(Offset: 12)</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.DocumentInformation)]
        ComponentVersion = 0x080c,

        /// <summary>
        /// (0x080D[2061]) ex. "ROM Operation Mode: Normal"
        /// <para>ASCII[32?]</para> <para>(Offset: 13)</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.DocumentInformation)]
        ROMOperationMode = 0x080d,

        /// <summary>
        /// (0x0810[2064]) Owner Name
        /// <para>ASCII[32?]</para> <para>(Offset: 16)</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.DocumentInformation)]
        OwnerName = 0x0810,

        /// <summary>
        /// (0x0816[2070]) Image Filename "If you shoot thumbnail images,
        /// Thumbnailed image."
        /// <para>ASCII[40?]</para> <para>(Offset: 22)</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.DocumentInformation)]
        ImageFileName = 0x0816,

        /// <summary>
        /// (0x100A[4106]) 
        /// <para>SHORT[2]</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.DocumentInformation)]
        TargetImageType = 0x100A,

        /// <summary>
        /// (0x1804[6148]) The value is same as the Serial number or Mac Address of 
        /// the camera.
        /// <para>VALUE[12] (Offset: 0)</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.DocumentInformation)]
        RecordID = 0x1804,

        /// <summary>
        /// (0x180B[6155]) Serial Number
        /// </summary>
        [IfdProperty(IfdPropertyCategory.DocumentInformation)]
        SerialNumber = 0x180B,

        /// <summary>
        /// (0x180E[6158]) Capture Date and Time
        /// <para>TIME[16]</para> <para>(Offset: 30)</para>
        /// <para>local time and date set on the camera at
        /// the time of capture.</para>
        /// <para>ex: 1,"Wed Jan 24 10:43:06 2001"</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.DocumentInformation)]
        CaptureDateTime = 0x180e,

        /// <summary>
        /// (0x1817[6167]) 
        /// <para>SHORT[2]</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.DocumentInformation)]
        FileNumber = 0x1817,

        /// <summary>
        /// (0x0817[2071]) ThumbnailFileName "NotApplicable"
        /// <para>ASCII[64?]</para> <para>(Offset: 23)</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.Thumbnail)]
        ThumbnailFileName = 0x0817,

        /// <summary>
        /// (0x2008[8200]) Inner Thumbnail Image
        /// </summary>
        [IfdProperty(IfdPropertyCategory.Thumbnail, typeof(Metadata.Converters.ImageIfdConverter))]
        ThumbnailImage = 0x2008,

        #endregion

        #region Photographing time Information

        /// <summary>
        /// (0x1010[4112]) Shutter Release Method ex. "AEB Shooting"
        /// <para>SHORT[40]</para> <para>(Offset: 16)</para>
        /// <para>1: Single Shot</para>
        /// <para>2: Continuous Shooting</para>
        /// <para>5: Auto-exposure bracketing</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.PictureTakingConditions)]
        ShutterReleaseMethod = 0x1010,

        /// <summary>
        /// (0x1011[4113]) Shutter Release Timing Between Images
        /// <para>SHORT[2]</para> <para>(Offset: 17)</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.PictureTakingConditions)]
        ShutterReleaseTiming = 0x1011,

        /// <summary>
        /// (0x101C[4124]) Set Camera Body ISO Sensitivity
        /// <para>SHORT[6]</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.PictureTakingConditions)]
        BodySensitivity = 0x101C,

        /// <summary>
        /// (0x1806[6150]) Self Timer Time "Self timer: 10 sec  Flash fired: Off"
        /// <para>32byte</para> <para>(Offset: 6)</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.PictureTakingConditions)]
        SelfTimerTime = 0x1806,

        /// <summary>
        /// (0x1807[6151]) Target Distance Setting
        /// <para>ASCII[6167]</para> <para>(Offset: 7)</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.PictureTakingConditions)]
        TargetDistanceSetting = 0x1807,

        /// <summary>
        /// (0x1813[Flash Info, 6163])
        /// </summary>
        [IfdProperty(IfdPropertyCategory.PictureTakingConditions)]
        FlashInfo = 0x1813,

        /// <summary>
        /// (0x1814[6164]) Measured EV "Mesured EV=9.50"
        /// <para>32byte</para> <para>(Offset: 20)</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.PictureTakingConditions)]
        MeasuredEV = 0x1814,

        /// <summary>
        /// (0x1818[Exposure Info, 6168])
        /// </summary>
        [IfdProperty(IfdPropertyCategory.PictureTakingConditions)]
        Exposure = 0x1818,

        /// <summary>
        /// (0x1016[4118]) TIFFPR_FILM_SPEED
        /// </summary>
        [IfdProperty(IfdPropertyCategory.PictureTakingConditions)]
        ReleaseSetting = 0x1016,

        /// <summary>
        /// (0x1029[4137])
        /// </summary>
        [IfdProperty(IfdPropertyCategory.PictureTakingConditions)]
        FocalLength = 0x1029,

        /// <summary>
        /// (0x102A[4138])
        /// <para>SHORT[26]</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.PictureTakingConditions)]
        ShotInfo = 0x102A,

        /// <summary>
        /// (0x102D[4141])
        /// <para>SHORT[46]</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.PictureTakingConditions)]
        CameraSettings = 0x102D,

        /// <summary>
        /// (0x0131[Sensor Info, 305])
        /// </summary>
        [IfdProperty(IfdPropertyCategory.PictureTakingConditions)]
        SensorInfo = 0x131,

        /// <summary>
        /// (0x1033[Custom Function, 4147])
        /// </summary>
        [IfdProperty(IfdPropertyCategory.PictureTakingConditions)]
        CustomFunctions = 0x1033,


        #endregion

        #region Photographing Characteristic Information

        /// <summary>
        /// (0x0032[50]) TIFFPR_COLOR_INFORMATION_1
        /// </summary>
        [IfdProperty(IfdPropertyCategory.ImageDataCharacteristics)]
        ColorInfo1 = 0x0032,

        /// <summary>
        /// (0x102C[4140])
        /// <para>SHORT[768]</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.ImageDataCharacteristics)]
        ColorInfo2 = 0x102C,

        /// <summary>
        /// (0x1030[White Sample, 4144])
        /// </summary>
        [IfdProperty(IfdPropertyCategory.ImageDataCharacteristics)]
        WhiteSample = 0x1030,

        /// <summary>
        /// (0x10A9[White Balance Table?, 4265]) Unknown
        /// </summary>
        [IfdProperty(IfdPropertyCategory.ImageDataCharacteristics)]
        WhiteBalanceTable = 0x10A9,

        /// <summary>
        /// (0x10AE[Color Temperature, 4270]) Unknown
        /// </summary>
        [IfdProperty(IfdPropertyCategory.ImageDataCharacteristics)]
        ColorTemperature = 0x10AE,

        /// <summary>
        /// (0x10B4[Color Space, Active Color Space, 4276])
        /// </summary>
        [IfdProperty(IfdPropertyCategory.ImageDataCharacteristics)]
        ColorSpace = 0x10B4,

        /// <summary>
        /// (0x1835[Decoder Table, 6197])
        /// <para>BYTE[768]</para>
        /// </summary>
        [IfdProperty(IfdPropertyCategory.ImageDataCharacteristics)]
        DecoderTable = 0x1835,

        #endregion

        #region Undefined Information

        /// <summary>
        /// (0x2807[10247])
        /// </summary>
        [Browsable(false)]
        CameraObject = 0x2807,

        /// <summary>
        /// (0x2804[10244])
        /// </summary>
        [Browsable(false)]
        ImageDescription = 0x2804,

        /// <summary>
        /// (0x3002[12290])
        /// </summary>
        [Browsable(false)]
        ShootingRecord = 0x3002,

        /// <summary>
        /// (0x3003[12291])
        /// </summary>
        [Browsable(false)]
        MeasuredInfo = 0x3003,

        /// <summary>
        /// (0x3004[12292])
        /// </summary>
        [Browsable(false)]
        CameraSpecification = 0x3004,

        /// <summary>
        /// (0x300A[12298])
        /// </summary>
        [Browsable(false)]
        ImageProperties = 0x300A,

        /// <summary>
        /// (0x300B[12299]) 
        /// </summary>
        [Browsable(false)]
        ExifInformation = 0x300B,
        #endregion

        #region Unknown

        /// <summary>
        /// TIFFPR_READER_WRITER_IFD
        /// </summary>
        [Browsable(false)]
        Null = 0x0000,

        /// <summary>
        /// The null record, under the name the reader tests for.
        /// </summary>
        [Browsable(false)]
        Unknown = Null,

        /// <summary>
        /// TIFFPR_READER_WRITER_DELETED_IFD
        /// </summary>
        [Browsable(false)]
        Free = 0x0001,

        /// <summary>
        /// TIFFPR_READER_WRITER_EXTENSION_IFD
        /// </summary>
        [Browsable(false)]
        ExUsed = 0x0002
        #endregion
    }
}
