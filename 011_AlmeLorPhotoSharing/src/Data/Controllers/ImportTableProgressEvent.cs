namespace AlmeLor.PhotoSharing.Data.Controllers {
    /// <summary>
    /// Method that handles events that indicate progress in import.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">An instance containing data.</param>
    public delegate void ImportTableProgressEventHandler(object sender, ImportTableProgressEventArgs e);
} // AlmeLor.PhotoSharing.Data.Controllers
