namespace AlmeLor.PhotoSharing.Data {
    /// <summary>
    /// Determines the state of a source image request.
    /// </summary>
    public enum SourceRequestState {
        /// <summary>
        /// The request is waiting.
        /// </summary>
        Waiting = 0,

        /// <summary>
        /// The source image has been downloaded.
        /// </summary>
        Downloaded = 1,

        /// <summary>
        /// The source image is requested for printing.
        /// </summary>
        ForPrinting = 2,

        // Names the client uses for the members above.
        Completed = Downloaded,
        Requested = Waiting,
        Printed = ForPrinting
    }
}
