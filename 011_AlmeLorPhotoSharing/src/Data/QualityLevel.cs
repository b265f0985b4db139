namespace AlmeLor.PhotoSharing.Data {
    /// <summary>
    /// Determines the quality level of a photo image.
    /// </summary>
    public enum QualityLevel {
        /// <summary>
        /// No image.
        /// </summary>
        None = 0,

        /// <summary>
        /// The thumbnail.
        /// </summary>
        Thumbnail = 1,

        /// <summary>
        /// The display instance.
        /// </summary>
        Display = 2,

        /// <summary>
        /// The source image.
        /// </summary>
        Source = 3,

        // Names the client uses for the members above.
        Unknown = None,
        ThumbnailNormal = Thumbnail,
        ThumbnailExtract = Thumbnail,
        Preview = Display,
        Normal = Display,
        WebResolution = Source,
        Full = Source,
        SourceFile = Source
    }
}
