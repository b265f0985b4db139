namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of nineteen values numbered 0 to 18 in declared order, so
    /// inserting or reordering members changes every later member's number.
    /// </summary>
    internal enum ResWizardGroups
    {
        Title,
        ModifyingTitle,
        ModifyingAction,
        ChoiceTitle,
        ChoiceDescription,
        ChoiceTitleAllBegin,
        ChoiceDescriptionAllBegin,
        Creating,
        Modifying,
        Deleting,
        CreateGroup,
        ModifyGroup,
        DeleteGroup,
        QuitWizard,
        CompleteTitle,
        CompleteDescription,
        ErrorTitle,
        ErrorDescription,
        ErrorReport
    }
}
