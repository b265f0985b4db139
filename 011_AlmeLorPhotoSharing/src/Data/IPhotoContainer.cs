namespace AlmeLor.PhotoSharing.Data {
    using System;
    using System.Drawing;

    using AlmeLor.PhotoSharing.Data.Collections;
    using AlmeLor.PhotoSharing.Data.Controllers;

    using Gardatra;
    using Gardatra.Collections;

    /// <summary>
    /// Common interface for any containter of photos.
    /// </summary>
    public interface IPhotoContainer : IIded {
        /// <summary>
        /// Gets the number of photos in this container.
        /// </summary>
        int PhotoCount { get; }

        /// <summary>
        /// Gets the number of downloaded photos in this container.
        /// </summary>
        /// <remarks>This value indicates whether the asociated
        /// collections were already loaded for this container,
        /// <code>PhotoCount</code> property is always valid
        /// (it is configured by me in database).</remarks>
        int DownloadedPhotoCount { get; }

        /// <summary>
        /// Gets the name of this container.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the date range of this container (dates of all the photos).
        /// </summary>
        TimeRange Date { get; }

        /// <summary>
        /// Determines whether this container is visible or hidden.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Causes the AlmeLor to mark this container as seen by the user.
        /// </summary>
        void MarkAsSeen();

        /// <summary>
        /// Causes the AlmeLor to mark this container as not seen by the
        /// user.
        /// </summary>
        void MarkAsNotSeen();

        /// <summary>
        /// Determines whether this season has been seen - should not be
        /// highlighted.
        /// </summary>
        bool Seen { get; }

        /// <summary>
        /// Gets the current load state of this season's photos.
        /// </summary>
        LoadState LoadState { get; }

        /// <summary>
        /// Gets the last access time.
        /// </summary>
        DateTime LastAccess { get; }

        /// <summary>
        /// Gets the last change time - the time when either name, photos or
        /// seen/unseen state was changed last time.
        /// </summary>
        DateTime LastChange { get; }

        /// <summary>
        /// Gets the collection of photos contained in this container.
        /// </summary>
        /// <returns>A collection of photos.</returns>
        PhotoCollection GetPhotos();

        /// <summary>
        /// Gets a sorted collection of photos contained in this container.
        /// </summary>
        /// <param name="sortAscending">A value indicating whether to sort
        /// ascending (by date).</param>
        /// <returns>An instance of sorted <code>PhotoCollection</code>.</returns>
        SortedPhotoCollection GetSortedPhotos(bool sortAscending);

        /// <summary>
        /// Gets an object that can be used to download or retrieve thumbnails
        /// of photos for this container.
        /// </summary>
        /// <returns>A <code>GetThumbnailsController</code> instance.</returns>
        GetThumbnailsController GetThumbnails();

        /// <summary>
        /// Gets a simple visibility summary for this container.
        /// </summary>
        /// <returns>A <code>VisibilitySummary</code> object instance.</returns>
        /// <remarks>
        /// <p>This method was meant to be used by collection user interfaces.
        /// </p>
        /// </remarks>
        VisibilitySummary GetPhotoSummary();

        /// <summary>
        /// Gets a thumbnail of this container (usually most representative
        /// photo).
        /// </summary>
        /// <param name="forceReload">A value indicating whether to force newly
        /// loaded image for display (the cached thumbnail is first discarded).
        /// </param>
        /// <returns>An image object or null.</returns>
        Image GetThumbnail(bool forceReload);

        /// <summary>
        /// Signals AlmeLor that the user needs this container for display.
        /// This method usually causes that all associated collections are
        /// loaded
        /// from the cloud if possible.
        /// </summary>
        /// <remarks><p>If this container is marked for deletion, this method
        /// may restore its previous state from the local cache.</p>
        /// </remarks>
        void Need();
    }
}
