namespace AlmeLor.PhotoSharing.Data {
    using System;

    using AlmeLor.PhotoSharing.P2P.FileTransfer;

    using Gardatra;
    using Gardatra.Collections;

    /// <summary>
    ///   This is a common interface for a download state object. A download
    ///   state object represents current state of all public downloads - for
    ///   each resource type for each file.
    /// </summary>
    internal interface IResourceDownloadState: IIded {
        /// <summary>
        ///   Gets a value determining the need object the asociated one.
        /// </summary>
        IResourceNeed Need { get; }

        /// <summary>
        ///   Gets the type of resource that is currently being transferred.
        /// </summary>
        ResourceType Type { get; }

        /// <summary>
        ///   Gets the output file path.
        /// </summary>
        string FilePath { get; }

        /// <summary>
        ///   Determines whether this downlad was proposed.
        /// </summary>
        bool Proposed { get; set; }
    } // internal interface IResourceDownloadState
} // AlmeLor.PhotoSharing.Data
