namespace AlmeLor.PhotoSharing.Data {
    /// <summary>
    /// Determines the status of a download.
    /// </summary>
    public enum TransferStatus {
        /// <summary>
        /// Has not started transferring yet.
        /// </summary>
        Pending,

        /// <summary>
        /// Is already transferring.
        /// </summary>
        InProgress,
    } // public enum TransferStatus
} // AlmeLor.PhotoSharing.Data
