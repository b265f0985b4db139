namespace AlmeLor.PhotoSharing.Data {

    using Gardatra;
    using Gardatra.Collections;

    /// <summary>
    /// Defines keys for resource entries.
    /// </summary>
    internal enum ResEveryoneEntity {
        /// <summary>
        /// Display name that is used to identify this author.
        /// </summary>
        DisplayName
    } // internal enum ResEveryoneEntity
} // AlmeLor.PhotoSharing.Data
