namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of ten values numbered 0 to 9, mostly single and Multiple pairs.
    /// </summary>
    internal enum ResWizardChooseUser
    {
        Title,
        TitleMultiple,
        ClickNext,
        ClickNextMultiple,
        Select,
        SelectMultiple,
        AlreadyInContactList,
        NoSelection,
        NoSelectionMultiple,
        MaximumLengthExceeded        
    }
}
