namespace AlmeLor.PhotoSharing.Data {
    /// <summary>
    /// Determines method that handles events of destination photo
    /// request.
    /// </summary>
    /// <param name="sender">Who sent this pleasure?</param>
    /// <param name="e">An object containing event args, such as
    /// the array of requested photo objects.</param>
    public delegate void SourceRequestEventHandler(object sender,
        SourceRequestEventArgs e);
}
