namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of eight values numbered 0 to 7, so reordering changes them.
    /// </summary>
    internal enum ResTask
    {
        CannotRotatePicture,
        CannotCreateTemporaryFile,
        CannotReplaceFile,
        CannotDeleteFile,
        CreatingThumbnail,
        ApplyingSecurity,
        UploadingThumbnail,
        NoValidPhoto
    }
}
