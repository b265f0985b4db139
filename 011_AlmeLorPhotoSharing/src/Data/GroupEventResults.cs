namespace AlmeLor.PhotoSharing.Data {
    /// <summary>
    /// Method that handles group events.
    /// </summary>
    public delegate void GroupEventHandler(object sender, GroupEventArgs e);
}
