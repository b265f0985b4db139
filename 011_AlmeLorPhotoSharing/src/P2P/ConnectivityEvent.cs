namespace AlmeLor.PhotoSharing.P2P {
    /// <summary>
    /// Method that handles events of change in online status.
    /// </summary>
    /// <param name="sender">Origin of an event.</param>
    /// <param name="e">An event arguments instance.</param>
    public delegate void ConnectivityEventHandler(object sender,
        Data.ConnectivityEventArgs e);
}
