namespace AlmeLor.PhotoSharing.P2P.FileTransfer {
    /// <summary>
    /// Determines different kinds of resources that can be transferred
    /// to the client.
    /// </summary>
    internal enum ResourceType {
        /// <summary>
        /// The thumbnails.
        /// </summary>
        Thumbnails,

        /// <summary>
        /// The display instance.
        /// </summary>
        Display,

        /// <summary>
        /// The photo source image.
        /// </summary>
        Source,

        // Name some callers use for the thumbnails.
        Thumbnail = Thumbnails,
    }
}
