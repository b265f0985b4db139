namespace AlmeLor.PhotoSharing.Data.Helpers {
    using System;

    using Gardatra.Collections;

    /// <summary>
    /// Provides basic information about a photo.
    /// </summary>
    internal interface IPhotoInfo : IIded {
        /// <summary>
        /// Gets the photo unique identifier.
        /// </summary>
        Guid PhotoId { get; }

        /// <summary>
        /// Gets the date of the photo.
        /// </summary>
        DateTime Date { get; }
    }
}
