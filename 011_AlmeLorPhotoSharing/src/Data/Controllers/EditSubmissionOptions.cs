namespace AlmeLor.PhotoSharing.Data.Controllers {
    using System;

    /// <summary>
    /// Determines the options the system should use when editing some
    /// information in a submission.
    /// </summary>
    [Flags]
    public enum EditSubmissionOptions {
        /// <summary>
        /// The system should ignore this.
        /// </summary>
        None = 0,

        /// <summary>
        /// The system should automatically rotate images according to EXIF.
        /// </summary>
        AutoRotate = 0x01,

        /// <summary>
        /// The system should try to load or generate watermarked JPEGs if available.
        /// </summary>
        UseJpegIfPresent = 0x02,

        /// <summary>
        /// The system should try to generate watermarked JPEGs for all
        /// its RAW photos.
        /// </summary>
        GenerateJpegFromRaw = 0x04,

        /// <summary>
        /// The options are set when user hits "repair" icon.
        /// </summary>
        Repair = 0x08,

        /// <summary>
        /// The options are set when user uses "new content" feature in file
        /// listing dialog.
        /// </summary>
        PostponeInitialization = 0x10,

        // Names the client uses for the members above, and the flags it tests.
        Undefined = None,
        GenerateJpeg = GenerateJpegFromRaw,
        RawGenerateJpeg = GenerateJpegFromRaw,
        RawUseJpegIfPresent = UseJpegIfPresent,
        DisableNewPhotos = PostponeInitialization
    }
}
