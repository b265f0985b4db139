namespace Gardatra
{
  /// <summary>
  /// Resource identifiers of the binary utilities
  /// </summary>
  internal enum ResBinary
  {
    /// <summary>
    /// These values are used as keys into the message resources, so renaming or reordering them
    /// changes which message is looked up.
    /// </summary>
    ValueTooHigh,
    InvalidHexChar,
    BufferMaskLength
  }

  /// <summary>
  /// Resource identifiers of the general utilities
  /// </summary>
  internal enum ResGardatra
  {
    /// <summary>
    /// ResGardatra keys are used with Messages.Message in UrlUtility; EmailFormat must hold a format
    /// string with {0} for the name and {1} for the address.
    /// </summary>
    MultipleExceptions,
    UnmanagedException,
    InvalidDisplayName,
    InvalidEmail,
    EmailFormat
  }

  /// <summary>
  /// Resource identifiers of the configuration utilities
  /// </summary>
  internal enum ResConfiguration
  {
    /// <summary>
    /// These are resource keys for the configuration messages, in the same way as the other enums
    /// in this file.
    /// </summary>
    InvalidCommandLineStyle,
    CannotReturnUnnamedArguments,
    MultipleArgumentOccurrences,
    NoAssociation,
    Open,
    OpenWith,
    Edit,
    Play,
    Print,
    Preview,
    BrowseFolder,
    PrintTo,
    RunAs
  }

  /// <summary>
  /// Resource identifiers of the cryptography utilities
  /// </summary>
  internal enum ResCryptography
  {
    EncryptionFailed,
    DecryptionFailed
  }

  /// <summary>
  /// Resource identifiers of the input/output utilities
  /// </summary>
  internal enum ResIO
  {
    /// <summary>
    /// These are resource keys for the input/output messages; each name is looked up as a message
    /// entry.
    /// </summary>
    InvalidDriveName,
    CannotOpenFileMapping,
    FileMappingSizeNotAvailable,
    CannotCreateFileMappingView,
    ReadOnlyStream,
    WriteOnlyStream,
    FileMappingOutOfBoundsAccess,
    OutOfRangeOffset,
    OutOfRangeSize,
    FileDoesNotExist,
    StructuredStreamDuplicateKey,
    StructuredStreamUnexpectedElement,
    DefaultAndCurrentValue,
    FileAlreadyOpened,
    ShortcutFileNotFound,
    NoPersistFileInterface,
    NoShellLinkInterface,
    UnsupportedWindowStyle,
    InvalidFileName,
    UnknownShortcutFormat,
    InvalidUrlShortcutFile,
    CannotModifyUrlShortcut,
    FileMappingInUse
  }

  /// <summary>
  /// Resource identifiers of the interoperability utilities
  /// </summary>
  internal enum ResInterop
  {
    UnknownErrorCode
  }

  /// <summary>
  /// Resource identifiers of the licensing utilities
  /// </summary>
  internal enum ResLicensing
  {
    AdditionalItemFormat,
    CreativeCommonsAttribution,
    CreativeCommonsAttributionComment,
    CreativeCommonsNonCommercial,
    CreativeCommonsNonCommercialComment,
    CreativeCommonsCopyright,
    CreativeCommonsCopyrightNoAuthor
  }

  /// <summary>
  /// Resource identifiers of the network utilities
  /// </summary>
  internal enum ResNet
  {
    IncompleteOperation
  }
}
