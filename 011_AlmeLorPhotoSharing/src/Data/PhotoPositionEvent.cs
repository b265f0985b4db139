namespace AlmeLor.PhotoSharing.Data {
    /// <summary>
    /// Method that handles events of need for the photo's position information.
    /// </summary>
    public delegate void PhotoPositionEventHandler(object sender, PhotoPositionEventArgs e);
}
