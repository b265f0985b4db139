namespace AlmeLor.PhotoSharing.Data {
    /// <summary>
    /// Determines when a source image may be rotated.
    /// </summary>
    public enum SourceImageRotationType {
        /// <summary>
        /// The source image is never rotated.
        /// </summary>
        Never = 0,

        /// <summary>
        /// The source image is rotated only if it can be done losslessly.
        /// </summary>
        OnlyIfLossless = 1,

        /// <summary>
        /// The source image is always rotated.
        /// </summary>
        Always = 2,

        // Names the client uses for the members above.
        RotateOnDisplayOnly = Never
    }
}
