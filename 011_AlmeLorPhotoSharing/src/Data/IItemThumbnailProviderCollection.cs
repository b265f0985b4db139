namespace AlmeLor.PhotoSharing.Data {
    using System.Collections;

    /// <summary>
    /// A collection whose items are <see cref="IItemThumbnailProvider"/> objects, enumerated
    /// when thumbnails are loaded for display.
    /// </summary>
    public interface IItemThumbnailProviderCollection : ICollection {
    }
}
