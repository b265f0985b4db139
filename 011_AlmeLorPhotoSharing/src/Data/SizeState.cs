namespace AlmeLor.PhotoSharing.Data {
    /// <summary>
    /// Determines state of a particular size in the photo's hash table.
    /// </summary>
    internal enum SizeState {
        /// <summary>
        /// If has never heard about this size, it won't even list it.
        /// </summary>
        Unknown,

        /// <summary>
        /// A size can have file path determined from cloud but without the
        /// actual image nor file in cache.
        /// </summary>
        Partial,

        /// <summary>
        /// File name is known from cache but the image is not being loaded
        /// right now and most likely the file was not modified since last
        /// photo session change. Nevertheless, we will want to check photo
        /// session change shortly because we cannot be sure the image in cache
        /// is still valid.
        /// </summary>
        FromCache,

        /// <summary>
        /// A size has been checked and the image is loaded and valid.
        /// </summary>
        Checked
    }
}
