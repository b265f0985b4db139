namespace AlmeLor.PhotoSharing.Data {
    /// <summary>
    ///   Determines a kind of action that was applied to an item.
    /// </summary>
    public enum ItemAction {
        /// <summary>
        ///   The item is being added.
        /// </summary>
        Add,

        /// <summary>
        ///   The item is being modified.
        /// </summary>
        Modify,

        /// <summary>
        ///   The item is being removed.
        /// </summary>
        Delete,

        // Names the client uses for the members above.
        Inserted = Add,
        Update = Modify,
        Remove = Delete,
        Deleted = Delete
    }
}
