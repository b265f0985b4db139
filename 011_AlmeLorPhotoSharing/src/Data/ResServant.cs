namespace AlmeLor.PhotoSharing.Data {

    using Gardatra;
    using Gardatra.Collections;

    /// <summary>
    /// Keys for resources that are in role of servant on some specific
    /// request.
    /// </summary>
    internal enum ResServant {
        /// <summary>
        /// Determines whether anyone is allowed to request this resource.
        /// </summary>
        Anonymous
    } // internal enum ResServant
} // AlmeLor.PhotoSharing.Data
