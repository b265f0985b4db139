namespace AlmeLor.PhotoSharing.Data.Controllers {
    /// <summary>
    ///   Determines the behaviour of watermark drawing code in case when the
    ///   watermark is larger than the image being drawn on. You can allow
    ///   it to crop the watermark or make it fit.
    /// </summary>
    public enum WatermarkFitMode {
        /// <summary>
        ///   Crops watermark that does not fit into the image.
        /// </summary>
        Crop,

        /// <summary>
        ///   Stretches the watermark image to fit.
        /// </summary>
        Stretch
    }
}
