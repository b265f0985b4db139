namespace AlmeLor.PhotoSharing.Data.Helpers {
    using System;

    /// <summary>
    /// Determines the parts of photo information.
    /// </summary>
    [Flags]
    internal enum PhotoInformationParts {
        /// <summary>
        /// No part of the info.
        /// </summary>
        None = 0,

        /// <summary>
        /// The thumbnail of the photo.
        /// </summary>
        Thumbnail = 0x01,

        /// <summary>
        /// The display instance file path.
        /// </summary>
        DisplayFilePath = 0x02,

        /// <summary>
        /// The display source file path.
        /// </summary>
        Source = 0x04,

        /// <summary>
        /// The source file -- to be determined.
        /// </summary>
        SourceValid = 0x08,

        /// <summary>
        /// The file format of the source file.
        /// </summary>
        SourceImageFormat = 0x10,

        /// <summary>
        /// Determines whether source image is being downloaded right now.
        /// </summary>
        SourceIsDownloading = 0x20,

        /// <summary>
        /// The license the photo has.
        /// </summary>
        License = 0x40,

        /// <summary>
        /// Determines whether the display image is available.
        /// </summary>
        DisplayAvailable = 0x80,

        /// <summary>
        /// The display infomation: the file path + whether it is available.
        /// </summary>
        Display = DisplayFilePath | DisplayAvailable,

        /// <summary>
        /// The basic browsing information for photo container window.
        /// </summary>
        Browsing = Thumbnail | Display | Source | SourceIsDownloading |
            License,

        /// <summary>
        /// All the information.
        /// </summary>
        All = Thumbnail | Display | Source | SourceValid | SourceImageFormat
            | SourceIsDownloading | License
    }
}
