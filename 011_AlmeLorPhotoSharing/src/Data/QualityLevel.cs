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
        Source = 3
    }
}
