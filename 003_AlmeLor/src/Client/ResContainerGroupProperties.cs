namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of sixteen values numbered 0 to 15 in declared order, so inserting
    /// or reordering members changes the numbers of all later ones.
    /// </summary>
    internal enum ResContainerGroupProperties
    {
        YearLabel,
        MonthLabel,
        MultipleAuthors,
        EventCount,
        PhotoCount,
        Description,
        BeginDetailName,
        EndDetailName,
        AuthorsDetailName,
        AuthorsDetailFormat,
        EventsDetailName,
        PhotosDetailName,
        HiddenEventsDetailName,
        HiddenPhotosDetailName,
        SeenDetailName,
        AvailableDetailName
    }
}
