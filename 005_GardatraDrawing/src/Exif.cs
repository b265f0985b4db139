using System;
using System.Drawing.Imaging;

namespace Gardatra.Drawing
{
    #region Error Resource

    /// <summary>
    /// Exif Error Resource
    /// </summary>
    internal enum ResExifPropertyError : int
    {
        /// <summary>
        /// Members take implicit values 0 to 3, so reordering changes their numbers.
        /// </summary>
        NotFound,
        InvalidType,
        ReadFailed,
        GenericError
    }

    /// <summary>
    /// Members take implicit values 0 to 3.
    /// </summary>
    internal enum ResExif : int
    {
        UnknownTag,
        UnknownValue,
        Unknown,
        Infinite
    }
    #endregion
}

namespace Gardatra.Drawing.Metadata
{
    #region Exif Spec

    /// <summary>
    /// New Subfile Type
    /// </summary>
    [Flags]
    public enum ExifNewSubfileType : int
    {
        /// <summary>
        /// Bit flags that may be combined. None means no bit is set. For example, ReducedResolution
        /// with TransparencyMask is 5.
        /// </summary>
        None = 0,
        ReducedResolution = 1 << 0,
        SinglePage = 1 << 1,
        TransparencyMask = 1 << 2,
        FinalPage = 1 << 3,
        MixedRasterContent = 1 << 4,
    }

    /// <summary>
    /// Subfile Type
    /// </summary>
    public enum ExifSubfileType : int
    {
        /// <summary>
        /// Starts at 1, so ReducedResolution is 2 and SinglePage is 3.
        /// </summary>
        FullResolution = 1,
        ReducedResolution,
        SinglePage
    }

    /// <summary>
    /// Compression Scheme
    /// </summary>
    public enum ExifCompression : int
    {
        Uncompressed = 1,
        ModifiedHuffman = 2,
        T4Encoding = 3,
        T6Encoding = 4,
        Lzw = 5,
        Jpeg = 6,
        JpegEx = 7,
        Deflate = 8,
        /// <summary>
        /// Jbig compression (former).
        /// </summary>
        Jbig = 9,
        JbigMrc = 10,
        /// <summary>
        /// These numbers are the values stored in the file, so each member must keep its exact
        /// value.
        /// </summary>
        Next = 32766,
        Group3OneDimensional = 32771,
        PackBits = 32773,
        Thunderscan = 32809,
        It8Ct = 32895,
        It8LineWork = 32896,
        It8Monochrome = 32897,
        It8BinaryLine = 32898,
        PixarFilm = 32908,
        PixarLog = 32909,
        ExperimentalDeflate = 32946,
        KodakDCS = 32947,
        ExperimentalJbig = 34661,
        SGILog = 34676,
        SGILog24 = 34677,
        LeadJpeg2000 = 34712,
        /// <summary>
        /// JBIG-2(DIC version)
        /// </summary>
        Jbig2 = 34715
    }

    /// <summary>
    /// Photometric Interpretation
    /// </summary>
    public enum ExifPhotometricInterpretation : int
    {
        /// <summary>
        /// Members after WhiteIsZero count up from 1 to YCbCr = 6. CieLab is set to 8, so 7 has no
        /// member, and IccLab and ItuLab become 9 and 10. LogLuv follows LogL as 0x804D.
        /// </summary>
        WhiteIsZero = 0,
        BlackIsZero,
        Rgb,
        RgbPalette,
        TransparencyMask,
        Cmyk,
        YCbCr,
        CieLab = 8,
        IccLab,
        ItuLab,
        LogL = 0x804C,
        LogLuv,
        Cfa = 0x8023,
        LinearRaw = 0x884C
    }

    /// <summary>
    /// Bit flags in bits 0 to 2; they may be combined.
    /// </summary>
    [Flags]
    public enum ExifT4Options : int
    {
        None = 0,
        TwoDimensional = 1 << 0,
        Uncompressed = 1 << 1,
        ByteAligned = 1 << 2
    }

    /// <summary>
    /// Only bit 1 is defined here. Bit 0 has no member.
    /// </summary>
    [Flags]
    public enum ExifT6Options : int
    {
        None = 0,
        Uncompressed = 1 << 1
    }

    /// <summary>
    /// Sample Format, SampleFormat values are not meaningful for bilevel, palette-color, 
    /// or RGB full-color image data.  For example, choosing SampleFormat=3 (IEEE floating point) with 
    /// BitsPerSample=1 does not specify an IEEE 1-bit floating-point format!
    /// </summary>
    public enum ExifSampleFormat : int
    {
        /// <summary>
        /// Values run 1 to 4.
        /// </summary>
        UnsignedInteger = 1,
        SignedInteger,
        FloatingPoint,
        Undefined
    }

    /// <summary>
    /// Array of char values to fill partial bytes.
    /// </summary>
    public enum ExifFillOrder : int
    {
        LowerColumnFirst = 1,
        HigherColumnFirst = 2
    }


    /// <summary>
    /// Predictor
    /// </summary>
    public enum ExifPredictor : int
    {
        NoPredictionScheme = 1,
        HorizontalDifferencing = 2
    }

    /// <summary>
    /// Planar Configuration
    /// </summary>
    public enum ExifPlanarConfiguration : int
    {
        ChunkyFormat = 1,
        PlanarFormat = 2
    }

    /// <summary>
    /// Halftone Screen Pattern
    /// </summary>
    public enum ExifHalftoneScreen : int
    {
        PrinterDefault = 1,
        Other
    }

    /// <summary>
    /// Halftone Shape
    /// </summary>
    public enum ExifHalftoneShape : int
    {
        /// <summary>
        /// Round through Cross are 0 to 4. Diamond is set to 6, so 5 has no member.
        /// </summary>
        Round = 0,
        Ellipse,
        Line,
        Square,
        Cross,
        Diamond = 6
    }

    /// <summary>
    /// Halftone LPI Unit
    /// </summary>
    public enum ExifLpiUnit : int
    {
        Inch = 1,
        Centimeter
    }

    /// <summary>
    /// Gray Response Unit
    /// </summary>
    public enum ExifGrayResponseUnit : int
    {
        /// <summary>
        /// Values run 1 to 5, one step per decimal place.
        /// </summary>
        TenthsOfUnit = 1,
        HundredthsOfUnit,
        ThousandthsOfUnit,
        TenThousandthsOfUnit,
        HundredThousandthsOfUnit
    }

    /// <summary>
    /// Orientation of Image
    /// </summary>
    public enum ExifOrientation : int
    {
        /// <summary>
        /// Unknown Orientation
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Row 0 top, column 0 left
        /// </summary>
        RotateNoneFlipNone = 1,
        /// <summary>
        /// Row 0 top, column 0 right
        /// </summary>
        RotateNoneFlipX,
        /// <summary>
        /// Row 0 bottom, column 0 right
        /// </summary>
        Rotate180FlipNone,
        /// <summary>
        /// Row 0 bottom, column 0 left
        /// </summary>
        Rotate180FlipX,
        /// <summary>
        /// Row 0 left, column 0 top
        /// </summary>
        Rotate270FlipY,
        /// <summary>
        /// Row 0 right, column 0 top
        /// </summary>
        Rotate90FlipNone,
        /// <summary>
        /// Row 0 right, column 0 bottom
        /// </summary>
        Rotate90FlipY,
        /// <summary>
        /// Row 0 left, column 0 bottom
        /// </summary>
        Rotate270FlipNone
    }

    /// <summary>
    /// Resolution Unit
    /// </summary>
    public enum ExifResolutionUnit : int
    {
        /// <summary>
        /// Starts at 2, so Centimeter is 3 and 1 has no member.
        /// </summary>
        Inch = 2,
        Centimeter,
    }

    /// <summary>
    /// Positioning
    /// </summary>
    public enum ExifPositioning : int
    {
        Centered = 1,
        CoSited
    }

    /// <summary>
    /// Ink Set
    /// </summary>
    public enum ExifInkSet : int
    {
        Cmyk = 1,
        NotCmyk
    }

    public enum ExifJpegProcess : int
    {
        Baseline = 1,
        Lossless = 14
    }

    public enum ExifJpegLosslessPredictor : int
    {
        /// <summary>
        /// Values run 1 to 7 in declaration order.
        /// </summary>
        A = 1,
        B,
        C,
        APlusBMinusC,
        APlusHalfBMinusC,
        BPlusHalfAMinusC,
        HalfAPlusB
    }

    #endregion

    #region Exif Extension

     //http://www.exif.org/Exif2-2.PDF

    /// <summary>
    /// Exif Flash
    /// </summary>
    public enum ExifFlash : int
    {
        /// <summary>
        /// Each value combines Exif flash bits. Bit 0 means fired, bits 1-2 give the return-light
        /// state, bits 3-4 the mode, bit 5 no flash function, and bit 6 red-eye. For example,
        /// 0x001D = 0x18 (auto) + 0x04 (return light not detected) + 0x01 (fired). Values not
        /// listed have no name.
        /// </summary>
        NotFired = 0x0000,
        Fired = 0x0001,
        StrobeLightNotDetected = 0x0005,
        StrobeLightDetected = 0x0007,
        FiredCompulsory = 0x0009,
        FiredCompulsoryLightNotDetected = 0x000d,
        FiredCompulsoryLightDetected = 0x000f,
        NotFiredCompulsory = 0x0010,
        NotFiredAuto = 0x0018,
        FiredAuto = 0x0019,
        FiredAutoLightNotDetected = 0x001d,
        FiredAutoLightDetected = 0x001f,
        NoFlash = 0x0020,
        FiredRedEye = 0x0041,
        FiredRedEyeLightNotDetected = 0x0045,
        FiredRedEyeLightDetected = 0x0047,
        FiredCompulsoryRedEye = 0x0049,
        FiredCompulsoryRedEyeLightNotDetected = 0x004D,
        FiredCompulsoryRedEyeLightDetected = 0x004F,
        FiredAutoRedEye = 0x0059,
        FiredAutoRedEyeLightNotDetected = 0x005D,
        FiredAutoRedEyeLightDetected = 0x005F
    }

    /// <summary>
    /// Subject Distance Range
    /// </summary>
    public enum ExifSubjectDistanceRange : int
    {
        Unknown = 0,
        Macro,
        CloseView,
        DistantView
    }

    /// <summary>
    /// Scene Type
    /// </summary>
    public enum ExifSceneType : int
    {
        /// <summary>
        /// Only 1 is defined.
        /// </summary>
        DirectlyPhotographed = 1
    }

    /// <summary>
    /// Sensing Method
    /// </summary>
    public enum ExifSensingMethod : int
    {
        /// <summary>
        /// NotDefined is 1 and the next members are 2 to 5. Trilinear is set to 7, so 6 has no
        /// member, and ColorSequentialLinear becomes 8.
        /// </summary>
        NotDefined = 1,
        OneChipColorArea,
        TwoChipColorArea,
        ThreeChipColorArea,
        ColorSequentialArea,
        Trilinear = 7,
        ColorSequentialLinear
    }

    /// <summary>
    /// Custom Image Processing
    /// </summary>
    public enum ExifCustomImageProcessing : int
    {
        Normal = 0,
        Custom = 1
    }

    /// <summary>
    /// File Source
    /// </summary>
    public enum ExifFileSource : int
    {
        /// <summary>
        /// Values 0 to 3 are set explicitly.
        /// </summary>
        Other = 0,
        TransparentScanner = 1,
        ReflexScanner = 2,
        DigitalStillCamera = 3,
    }

    /// <summary>
    /// Color Filter
    /// </summary>
    public enum ColorFilter
    {
        /// <summary>
        /// Members take implicit values 0 to 2.
        /// </summary>
        Red = 0,
        Green,
        Blue,
    }

    /// <summary>
    /// Contrast
    /// </summary>
    public enum ExifContrast : int
    {
        Normal = 0,
        Soft = 1,
        Hard = 2
    }

    /// <summary>
    /// Saturation
    /// </summary>
    public enum ExifSaturation : int
    {
        Normal = 0,
        Low = 1,
        High = 2
    }

    /// <summary>
    /// Gain Control
    /// </summary>
    public enum ExifGainControl : int
    {
        /// <summary>
        /// LowGainUp is 1, and the following members are 2 to 4.
        /// </summary>
        None = 0,
        LowGainUp = 1,
        HighGainUp,
        LowGainDown,
        HighGainDown
    }

    /// <summary>
    /// Display Unit
    /// </summary>
    public enum ExifDisplayUnit : int
    {
        /// <summary>
        /// Inch to Pica are 1 to 4. Column is set to 5, the same value it would take implicitly.
        /// </summary>
        Inch = 1,
        Centimeter,
        Point,
        Pica,
        Column = 5,
    }

    /// <summary>
    /// Exposure Mode
    /// </summary>
    public enum ExifExposureMode : int
    {
        Auto = 0,
        Manual = 1,
        Bracket = 2
    }

    /// <summary>
    /// Exposure Program
    /// </summary>
    public enum ExifExposureProgram : int
    {
        NotDefined = 0,
        Manual = 1,
        Normal = 2,
        AperturePriority = 3,
        ShutterPriority = 4,
        Creative = 5,
        Action = 6,
        Portrait = 7,
        Landscape = 8
    }

    /// <summary>
    /// Metering Mode
    /// </summary>
    public enum ExifMeteringMode : int
    {
        Unknown = 0,
        Average = 1,
        CenterWeightedAverage = 2,
        Spot = 3,
        MultiSpot = 4,
        Pattern = 5,
        Partial = 6,
        /// <summary>
        /// Other is 255, leaving 7 to 254 without members.
        /// </summary>
        Other = 255
    }

    /// <summary>
    /// Sharpness
    /// </summary>
    public enum ExifSharpness : int
    {
        Normal = 0,
        Soft = 1,
        Hard = 2
    }

    /// <summary>
    /// Scene Capture Mode
    /// </summary>
    public enum ExifSceneCaptureMode : int
    {
        Standard = 0,
        Landscape = 1,
        Portrait = 2,
        NightScene = 3
    }

    /// <summary>
    /// Light Source
    /// </summary>
    public enum ExifLightSource : int
    {
        /// <summary>
        /// 5 to 8 and 0x10 have no member. Other is 0xFF.
        /// </summary>
        Unknown = 0x0000,
        Daylight = 0x0001,
        Fluorescent = 0x0002,
        Tungsten = 0x0003,
        Flash = 0x0004,
        FineWeather = 0x0009,
        CloudyWeather = 0x000a,
        Shade = 0x000b,
        DaylightFluorescent = 0x000c,
        DayWhiteFluorescent = 0x000d,
        CoolWhiteFluorescent = 0x000e,
        WhiteFluorescent = 0x000f,
        StandardLightA = 0x0011,
        StandardLightB = 0x0012,
        StandardLightC = 0x0013,
        D55 = 0x0014,
        D65 = 0x0015,
        D75 = 0x0016,
        D50 = 0x0017,
        IsoStudioTungsten = 0x0018,
        Other = 0x00ff
    }

    /// <summary>
    /// Exif Color Space
    /// </summary>
    public enum ExifColorSpace : int
    {
        sRgb = 1,
        /// <summary>
        /// Equals 65535. A 16-bit value read as signed would be -1, so it must be widened as
        /// unsigned to match.
        /// </summary>
        Uncalibrated = UInt16.MaxValue
    }

    /// <summary>
    /// Exif Component Configuration
    /// </summary>
    public enum ExifComponentConfiguration : int
    {
        /// <summary>
        /// 0 means the component does not exist. Y, Cb and Cr are 1 to 3, and R, G and B are 4 to
        /// 6.
        /// </summary>
        None = 0,
        Y = 1,
        Cb = 2,
        Cr = 3,
        R = 4,
        G = 5,
        B = 6
    }
    #endregion
}
