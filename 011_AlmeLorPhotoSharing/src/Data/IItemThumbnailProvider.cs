namespace AlmeLor.PhotoSharing.Data {
    using System.Drawing;

    using Gardatra.Collections;

    /// <summary>
    /// Provides thumbnails for collection objects and allows the
    /// collection object to determine lifetime of thumbnails
    /// (precaching etc.).
    /// </summary>
    public interface IItemThumbnailProvider : IIded {
        /// <summary>
        /// Determines whether the source from which the thumbnail
        /// is drawn is in a visible state at the moment.
        /// Visibility influences the loading priority for thumbnail loads
        /// (in cases when more items wait simultaneaously).
        /// </summary>
        bool Visible { get; }

        /// <summary>
        /// Gets the thumbnail for this item.
        /// </summary>
        /// <param name="forceReload">Determines whether any cached instance
        /// should be released and a new one should be loaded immediately.
        /// </param>
        /// <returns>An image instance.</returns>
        Image GetThumbnail(ThumbnailContext context, bool forceReload);
    }
}
