namespace AlmeLor.PhotoSharing.Data {
    using System.Globalization;
    using System.Xml.Serialization;
    using System.Drawing;

    using AlmeLor.PhotoSharing.Data.Collections;

    using Gardatra.Collections;
    using Gardatra.AlmeLor;

    /// <summary>
    /// Bundles information about a photo sharing author.
    /// </summary>
    public interface IAuthor : IIded {
        /// <summary>
        /// Gets simple string displayed for this author.
        /// Used when no nickname or full name is provided.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Gets author's nickname.
        /// </summary>
        string Nickname { get; }

        /// <summary>
        /// Gets the first name of the person.
        /// </summary>
        string FirstName { get; }

        /// <summary>
        /// Gets the last name / surname of the person.
        /// </summary>
        string LastName { get; }

        /// <summary>
        /// Gets the country / region of the author.
        /// </summary>
        RegionInfo Country { get; }

        /// <summary>
        /// Gets the number attributed to this author.
        /// </summary>
        int UserNumber { get; }

        /// <summary>
        /// Gets the submissions that this author has done.
        /// </summary>
        SubmissionCollection Submissions { get; }

        /// <summary>
        /// Gets the conflict hint.
        /// </summary>
        int ConflictHint { get; }

        /// <summary>
        /// Gets the file name / folder name that an author should use to
        /// access this author's files on the local file system. It cannot
        /// be trusted as a unique principal.
        /// </summary>
        string AuthorDisplayFolderName { get; }

        /// <summary>
        /// Gets the path that should be used to access this author's files
        /// on the local file system.
        /// </summary>
        string AuthorDisplayFolderPath { get; }

        /// <summary>
        /// Determines whether this author object is the current AlmeLor
        /// user.
        /// </summary>
        bool IsCurrentUser { get; }

        /// <summary>
        /// Determines whether this author is online (has an ongoing P2P
        /// session).
        /// </summary>
        bool IsOnline { get; }

        /// <summary>
        /// Gets the icon that this author has chosen for his/her.
        /// </summary>
        /// <returns>A displayable image object or <code>null</code>.</returns>
        Image GetUserIcon();

        /// <summary>
        /// Gets a photo visibility summary of this author.
        /// </summary>
        /// <returns>An object containing visibility
        /// information.</returns>
        VisibilitySummary GetPhotoSummary();

        /// <summary>
        /// Gets a submission visibility summary of this author.
        /// </summary>
        /// <returns>An object containing visibility
        /// information.</returns>
        VisibilitySummary GetSubmissionSummary();

        /// <summary>
        /// Gets the submissions of this author in a sorted order.
        /// </summary>
        /// <param name="sortAscending">A value indicating whether the
        /// submissions should be sorted ascending - by date.</param>
        /// <returns>A collection of submissions.</returns>
        SortedSubmissionCollection GetSortedSubmissions(bool sortAscending);

        /// <summary>
        /// Gets the collection of cameras this author has photographed with.
        /// </summary>
        /// <returns>A collection of camera objects.</returns>
        CameraCollection GetCameras();
    }
}
