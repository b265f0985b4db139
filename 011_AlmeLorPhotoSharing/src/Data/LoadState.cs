namespace AlmeLor.PhotoSharing.Data {
    using System;

    /// <summary>
    /// Determines whether a collection or object has already been loaded
    /// from the local cache or online source.
    /// </summary>
    [Flags]
    public enum LoadState {
        /// <summary>
        /// Data was not loaded even from the local cache.
        /// </summary>
        None = 0,

        /// <summary>
        /// Data is being loaded and it might be considered ready.
        /// </summary>
        Loading = 1,

        /// <summary>
        /// Data is loaded and completely ready for user's presentation.
        /// </summary>
        Loaded = 2,

        /// <summary>
        /// Bitmask for load states - hides single-item flags such as
        /// locked or changed.
        /// </summary>
        LoadStateMask = 0xFF,

        /// <summary>
        /// Collection instance is locked for writing.
        /// </summary>
        Locked = 256,

        // Names the client uses for the members above, and the flags it tests.
        StateMask = LoadStateMask,
        Mask = LoadStateMask,
        NotLoaded = None,
        Unloaded = None,
        Undownloaded = None,
        Partial = Loading,
        DeepLoading = Loading,
        Online = Loaded,
        Complete = Loaded,
        ChangesPending = 0x200,
        SourceStateMask = 0x7000,
        Available = 0x1000,
        Downloading = 0x2000,
        Unavailable = 0x3000,
        NearLoaded = 0x4000,

        // The thumbnails and display files belong to a loaded submission: clearing them drops
        // it back to not loaded, so they are loaded again.
        Thumbnails = Loaded,
        Display = Loaded
    }
}
