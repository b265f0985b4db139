using System;

namespace Gardatra.Windows.Forms
{
  /// <summary>
  /// Media kinds reported for AutoPlay; values combine as bits.
  /// </summary>
  [Flags]
  public enum AutoPlayContents
  {
		AutorunFile=0x00000002,
		AudioCD=0x00000004,
		DvdMovie=0x00000008,
		BlankCD=0x00000010,
		BlankDvd=0x00000020,
		UnknownContent=0x00000040,
		Pictures=0x00000080,
		Music=0x00000100,
		Video=0x00000200
  }

  /// <summary>
  /// Keys into resource tables. Their order may matter if indices are used, so append new entries.
  /// </summary>
  internal enum ResBitmapMenu
  {
    Control,
    Shift,
    Alt,
    Insert,
    Delete,
    Backspace,
    Enter,
    Space,
    Home,
    End,
    Pause,
    Tab,
    PageUp,
    PageDown,
    RightArrow,
    LeftArrow,
    UpArrow,
    DownArrow
  }

  internal enum ResBrowseFolder
  {
    Title,
    NoSubFolder
  }

  internal enum ResCountryCombo
  {
    NotSpecified
  }

  internal enum ResCredentials
  {
    DefaultCaption,
    DefaultMessage
  }

  internal enum ResErrors
  {
    UnsupportedValue,
    InvalidValueType,
    SendMail,
    InvalidFileAction
  }

	internal enum ResFirewallPanel
	{
		PortAlreadyUsed,
		CommentConfigureAll,
		CommentConfigureIncomingPort,
		CommentInsufficientPermissions,
		CommentConnectionShielded
	}

  internal enum ResPropertyDialog
  {
    Title
  }

  internal enum ResTasksHeader
  {
    Tasks,
    MoreTasks,
    DetailNameFormat
  }
  internal enum ResValidator
  {
    MinimumDoNotMatch,
    MaximumDoNotMatch,
    MinimumLowerThanMaximum
  }

  internal enum ResWizardChooseItems
  {
    Empty
  }

  internal enum ResWizardWindow
  {
    ConfirmCancel
  }

  /// <summary>
  /// A set of flags that indicate whether a context menu appears immediately when the mouse button is released, and specify how the menu is aligned in relation to the specified position.
  /// </summary>
  [Flags]
  public enum ContextMenuOptions : int
  {
    /// <summary>
    /// The zero values (None, AlignLeft, AlignTop, FavorVertical) are defaults, so testing them
    /// with a bit mask is always false. Pick one from each group.
    /// </summary>
    None=0x00000000,
    RightButtonActivation=0x00000002,
    AlignLeft=0x00000000,
    AlignCenter=0x00000004,
    AlignRight=0x00000008,
    AlignTop=0x00000000,
    AlignMiddle=0x00000010,
    AlignBottom=0x00000020,
    FavorVertical=0x00000000,
    FavorHorizontal=0x00000040,
    AnimateRightToLeft=0x00000400,
    AnimateLeftToRight=0x00000800,
    AnimateTopToBottom=0x00001000,
    AnimateBottomToTop=0x00002000,
    AnimateNone=0x00004000
  }

	public enum SendMailErrorType
	{
	  Success,
	  Abort,
	  Failure,
	  LoginFailure,
	  DiskFull,
	  InsufficientMemory,
	  AccessDenied,
	  /// <summary>
	  /// Explicit 8 skips 7, so the values after it continue from 8. Keep that gap when editing.
	  /// </summary>
	  TooManySessions=8,
	  TooManyFiles,
	  TooManyRecipients,
	  AttachmentNotFound,
	  AttachmentOpenFailure,
	  AttachmentWriteFailure,
	  UnknownRecipient,
	  BadRecipientType,
	  NoMessages,
	  InvalidMessage,
	  TextTooLarge,
	  InvalidSession,
	  TypeNotSupported,
	  AmbiguousRecipient,
	  MessageInUse,
	  NetworkFailure,
	  InvalidEditFields,
	  InvalidRecipients,
	  NotSupported
	}

  /// <summary>
  /// Where a balloon stem attaches, going clockwise from the top left corner.
  /// </summary>
  public enum StemDirection
  {
    TopLeft,
    TopCenterLeft,
    TopCenterRight,
    TopRight,
    RightTop,
    RightCenterTop,
    RightCenterBottom,
    RightBottom,
    BottomRight,
    BottomCenterRight,
    BottomCenterLeft,
    BottomLeft,
    LeftBottom,
    LeftCenterBottom,
    LeftCenterTop,
    LeftTop
  }
  
  /// <summary>
  /// Specifies the information that should be used to assign an icon and optionally sound and also to confirm the proper disposal of a tooltip icon.
  /// </summary>
  [Flags]
  public enum TrayInfoOptions : int
  {
    None=0x00000000,
    /// <summary>
    /// Info, Warning and Error are exclusive values, not bits (Error equals Info|Warning). Only
    /// NoSound combines.
    /// </summary>
    Info=0x00000001,
    Warning=0x00000002,
    Error=0x00000003,
    /// <summary>
    /// Windows XP or later. Do not play the associated sound. Applies only to balloon ToolTips.
    /// </summary>
    NoSound=0x00000010
  }

  /// <summary>
  /// Bits returned by TreeViewEx drawing hooks to suppress the matching default drawing step.
  /// </summary>
  [Flags]
  public enum TreeViewRenderedParts
  {
    None=0,
    Background=1,
    PlusMinus=2,
    CheckBox=4,
    Icon=8,
    Text=16,
    All=Background|PlusMinus|CheckBox|Icon|Text
  }

  /// <summary>
  /// Comparison applied by validators; DataTypeCheck only checks that a value converts to the data
  /// type.
  /// </summary>
  public enum ValidationCompareOperator
  {
    Equal=0,
    NotEqual,
    GreaterThan,
    GreaterThanEqual,
    LessThan,
    LessThanEqual,
    DataTypeCheck
  }
  
  public enum ValidationDataType
  {
    String=0,
    Integer,
    Double,
    Date,
    Currency
  }
  
  /// <summary>
  /// Mirrors SWP_* bit values, so they can be cast straight from native position messages.
  /// </summary>
  [Flags]
  public enum WindowPositionOptions
  {
    /// <summary>  Retains the current size (ignores the cx and cy parameters).  </summary>
    NoSize=0x0001, // (SWP_NOSIZE)
    /// <summary>  Retains the current position (ignores X and Y parameters).  </summary>
    NoMove=0x0002, // (SWP_NOMOVE)
    /// <summary>  Retains the current Z order (ignores the hWndInsertAfter parameter).  </summary>
    NoZOrder=0x0004, // (SWP_NOZORDER)
    /// <summary>  Does not redraw changes. If this flag is set, no repainting of any kind occurs. This applies to the client area, the nonclient area (including the title bar and scroll bars), and any part of the parent window uncovered as a result of the window being moved. When this flag is set, the application must explicitly invalidate or redraw any parts of the window and parent window that need redrawing.  </summary>
    NoRedraw=0x0008, // (SWP_NOREDRAW)
    /// <summary>  Does not activate the window. If this flag is not set, the window is activated and moved to the top of either the topmost or non-topmost group (depending on the setting of the hWndInsertAfter parameter).  </summary>
    NoActivate = 0x0010, // (SWP_NOACTIVATE)
    FrameChanged = 0x0020, // (SWP_FRAMECHANGED)
    ShowWindow = 0x0040,// (SWP_SHOWWINDOW)
    HideWindow = 0x0080,// (SWP_HIDEWINDOW)
    NoCopyBits = 0x0100,// (SWP_NOCOPYBITS)
    NoOwnerZOrder = 0x0200,// (SWP_NOOWNERZORDER)
    NoSendChanging = 0x0400,// (SWP_NOSENDCHANGING)
  }
}
