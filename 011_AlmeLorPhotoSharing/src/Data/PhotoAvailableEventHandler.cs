namespace AlmeLor.PhotoSharing.Data {
    /// <summary>
    /// Method that handles events of availability of photo objects.
    /// </summary>
    public delegate void PhotoAvailableEventHandler(object sender, PhotoAvailableEventArgs e);
}
