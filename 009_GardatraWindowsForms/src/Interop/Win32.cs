using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Gardatra.Windows.Forms.Interop {
	/// <summary>
	/// The user32, shell32, comdlg32, advapi32, ole32, kernel32 and mapi32 functions, structures and
	/// constants that the controls of this library call. On Windows each function calls the system.
	/// Elsewhere (Mono on Linux) these libraries do not exist: each function then stands in with
	/// the result of a system that lacks the feature (no tray, no flashing, no native scroll bar),
	/// doing through Windows Forms what it can (repainting a scrolled window, text selection,
	/// system colours), so that the controls run; mapi32 is the mail client stand-in of stubs/Mapi32.
	/// </summary>
	internal class Win32 {
		/// <summary>
		/// Protected rather than private so that the Win32 class in Gardatra.Windows.Forms can
		/// derive from it; only static members are used.
		/// </summary>
		protected Win32() {}

		/// <summary>
		/// Whether the Windows libraries are there to be called.
		/// </summary>
		public static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

		#region Constants
		/// <summary>
		/// The two results that a PreserveSig COM method such as AllowAutoPlay returns as its int.
		/// </summary>
		public const int S_OK = 0;
		public const int S_FALSE = 1;

		/// <summary>
		/// The values built from WM_USER are offsets from it, for example SB_GETBORDERS is 0x0400 +
		/// 7 = 0x0407.
		/// </summary>
		public const int WM_USER = 0x0400;
		public const int WM_ERASEBKGND = 0x0014;
		public const int WM_MOUSEACTIVATE = 0x0021;
		public const int WM_GETMINMAXINFO = 0x0024;
		public const int WM_NCLBUTTONDOWN = 0x00A1;
		public const int WM_NCLBUTTONUP = 0x00A2;
		public const int WM_NCLBUTTONDBLCLK = 0x00A3;
		public const int WM_NCRBUTTONDOWN = 0x00A4;
		public const int WM_NCRBUTTONUP = 0x00A5;
		public const int WM_NCRBUTTONDBLCLK = 0x00A6;
		public const int WM_NCMBUTTONDOWN = 0x00A7;
		public const int WM_NCMBUTTONUP = 0x00A8;
		public const int WM_NCMBUTTONDBLCLK = 0x00A9;
		public const int WM_KEYDOWN = 0x0100;
		public const int WM_LBUTTONDOWN = 0x0201;
		public const int WM_LBUTTONUP = 0x0202;
		public const int WM_RBUTTONDOWN = 0x0204;
		public const int WM_RBUTTONUP = 0x0205;
		public const int WM_MBUTTONDOWN = 0x0207;
		public const int WM_MBUTTONUP = 0x0208;
		public const int WM_MBUTTONDBLCLK = 0x0209;
		public const int WM_CUT = 0x0300;
		public const int WM_COPY = 0x0301;
		public const int WM_PASTE = 0x0302;
		public const int WM_CLEAR = 0x0303;
		/// <summary>
		/// A return value for WM_MOUSEACTIVATE, not a message number.
		/// </summary>
		public const int MA_NOACTIVATE = 3;

		/// <summary>
		/// The only two messages that the int SendMessage overloads imitate off Windows.
		/// </summary>
		public const int EM_GETSEL = 0x00B0;
		public const int EM_SETSEL = 0x00B1;
		public const int SB_GETBORDERS = WM_USER + 7;
		public const int CDM_GETFILEPATH = WM_USER + 101;
		public const int CDM_GETFOLDERPATH = WM_USER + 102;

		/// <summary>
		/// Negative because notification codes are signed ints, so it compares directly with the
		/// int that GetNotifyStructCode returns.
		/// </summary>
		public const int NM_CUSTOMDRAW = -12;
		/// <summary>
		/// CDDS_ and CDIS_ values are bits of dwDrawStage and uItemState in NMCUSTOMDRAW, tested
		/// with &amp;; CDRF_ values are what the handler returns.
		/// </summary>
		public const int CDDS_PREPAINT = 0x0001;
		public const int CDIS_SELECTED = 0x0001;
		public const int CDIS_DISABLED = 0x0004;
		public const int CDIS_HOT = 0x0040;
		public const int CDIS_SHOWKEYBOARDCUES = 0x0200;
		public const int CDRF_DODEFAULT = 0x0000;
		public const int CDRF_SKIPDEFAULT = 0x0004;

		public const int BP_PUSHBUTTON = 1;
		public const int SBP_SIZEBOX = 10;
		public const int SZB_RIGHTALIGN = 1;

		/// <summary>
		/// Passed as an IntPtr for hWndInsertAfter, so -1 here names a position in the z-order, not
		/// a window.
		/// </summary>
		public const int HWND_TOPMOST = -1;
		public const int SWP_NOSIZE = 0x0001;
		public const int SWP_NOMOVE = 0x0002;
		public const int SWP_NOREDRAW = 0x0008;
		public const int SWP_NOACTIVATE = 0x0010;
		public const int SWP_SHOWWINDOW = 0x0040;
		public const int SWP_HIDEWINDOW = 0x0080;

		/// <summary>
		/// These fill BLENDFUNCTION, and ULW_ALPHA goes in the flags argument of
		/// UpdateLayeredWindow.
		/// </summary>
		public const byte AC_SRC_OVER = 0x00;
		public const byte AC_SRC_ALPHA = 0x01;
		public const int ULW_ALPHA = 0x00000002;

		public const int MAPI_LOGON_UI = 0x0001;
		public const int MAPI_DIALOG = 0x0008;

		/// <summary>
		/// unchecked lets 0x80000001 pass as a negative int, which new IntPtr sign-extends in a
		/// 64-bit process.
		/// </summary>
		public static readonly IntPtr HKEY_CURRENT_USER = new IntPtr(unchecked((int)0x80000001));
		/// <summary>
		/// A HandleRef around IntPtr.Zero with no wrapper object, for handle arguments that are to
		/// be null.
		/// </summary>
		public static readonly HandleRef NullHandleRef = new HandleRef(null, IntPtr.Zero);

		/// <summary>
		/// Cache for WM_TASKBARCREATED, where 0 means not yet asked.
		/// </summary>
		private static int taskbarCreated;
		/// <summary>
		/// The message the shell broadcasts when the taskbar is created again; 0 where it cannot be
		/// registered.
		/// </summary>
		public static int WM_TASKBARCREATED {
			get {
				// Only 0 triggers a call, so a registered id and the -1 from a throwing call are
				// both kept, while a call that returns 0 is repeated on the next read; off Windows
				// the user32 import throws and the catch stores -1.
				if (taskbarCreated == 0) {
					try {
						taskbarCreated = RegisterWindowMessage("TaskbarCreated");
					} catch {
						taskbarCreated = -1;
					}
				}
				return taskbarCreated;
			}
		}
		#endregion

		#region Enumerations
		/// <summary>
		/// Style and extended-style bits for a dialog template, combined with | since both enums
		/// are [Flags].
		/// </summary>
		[Flags]
		public enum DlgStyle : uint {
			Ds3dLook = 0x0004,
			DsNoIdleMsg = 0x0100,
			DsControl = 0x0400,
			WsClipSiblings = 0x04000000,
			WsChild = 0x40000000
		}

		[Flags]
		public enum ExStyle : uint {
			WsExNoParentNotify = 0x0004,
			WsExControlParent = 0x10000
		}

		/// <summary>
		/// Stored as ushort, so unchecked wraps -602 to 64934 and -603 to 64933.
		/// </summary>
		public enum CommonDlgNotification : ushort {
			SelChange = unchecked((ushort)-602),
			FolderChange = unchecked((ushort)-603)
		}

		public enum WindowShowStyle {
			Hide = 0,
			Show = 5
		}

		/// <summary>
		/// Values for the bar argument of SetScrollInfo, and as ints for ShowScrollBar.
		/// </summary>
		public enum ScrollBarFlags {
			Horizontal = 0,
			Vertical = 1
		}

		[Flags]
		public enum ScrollFlags {
			ScrollChildren = 0x0001,
			Invalidate = 0x0002,
			Erase = 0x0004
		}

		/// <summary>
		/// ScrollInfo.Mask picks which of its values a call reads or fills: Range covers Min and
		/// Max, and the others cover Page, Pos and TrackPos.
		/// </summary>
		[Flags]
		public enum ScrollInfoMask {
			Range = 0x0001,
			Page = 0x0002,
			Pos = 0x0004,
			DisableNoScroll = 0x0008,
			TrackPos = 0x0010
		}

		/// <summary>
		/// HScrollBarCommand and VScrollBarCommand share the numbers 0 to 8 and differ only in
		/// direction, so 2 is PageLeft in one and PageUp in the other.
		/// </summary>
		public enum HScrollBarCommand {
			LineLeft = 0,
			LineRight = 1,
			PageLeft = 2,
			PageRight = 3,
			ThumbPosition = 4,
			ThumbTrack = 5,
			Left = 6,
			Right = 7,
			EndScroll = 8
		}

		public enum VScrollBarCommand {
			LineUp = 0,
			LineDown = 1,
			PageUp = 2,
			PageDown = 3,
			ThumbPosition = 4,
			ThumbTrack = 5,
			Top = 6,
			Bottom = 7,
			EndScroll = 8
		}

		/// <summary>
		/// The idObject argument of GetScrollBarInfo.
		/// </summary>
		public enum ScrollObject {
			VerticalScroll = -5,
			HorizontalScroll = -6
		}

		/// <summary>
		/// The message argument of Shell_NotifyIcon.
		/// </summary>
		public enum NotifyIconMessage {
			NIM_ADD = 0,
			NIM_MODIFY = 1,
			NIM_DELETE = 2,
			NIM_SETVERSION = 4
		}

		/// <summary>
		/// Tell NOTIFYICONDATA which of its fields to use; NIF_INFO goes with szInfo and
		/// szInfoTitle.
		/// </summary>
		[Flags]
		public enum TrayIconOptions {
			NIF_MESSAGE = 0x0001,
			NIF_ICON = 0x0002,
			NIF_TIP = 0x0004,
			NIF_INFO = 0x0010
		}

		/// <summary>
		/// Same bit values as ContextMenuOptions, which is cast to this type.
		/// </summary>
		[Flags]
		public enum TrackPopupMenuFlags {
			/// <summary>
			/// TPM_LEFTBUTTON is 0, so it stands for the absence of TPM_RIGHTBUTTON and can't be
			/// tested with &amp;.
			/// </summary>
			TPM_LEFTBUTTON = 0x0000,
			TPM_RIGHTBUTTON = 0x0002,
			TPM_CENTERALIGN = 0x0004,
			TPM_RIGHTALIGN = 0x0008,
			TPM_VCENTERALIGN = 0x0010,
			TPM_BOTTOMALIGN = 0x0020,
			TPM_VERTICAL = 0x0040
		}

		public enum SYSTEMPARAMETERINFO {
			FLATMENU = 0x1022
		}

		public enum SYSTEMCOLOR {
			MENUHILIGHT = 29,
			MENUBAR = 30
		}
		#endregion

		#region Structures
		/// <summary>
		/// Header at the start of every WM_NOTIFY structure; code sits after two pointer-sized
		/// fields, which GetNotifyStructCode relies on.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct NMHDR {
			public IntPtr hwndFrom;
			public IntPtr idFrom;
			public int code;
		}

		/// <summary>
		/// Begins with NMHDR, so one WM_NOTIFY pointer can be read as either; rcl, rct, rcr and rcb
		/// are the item's RECT flattened into four ints in place.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct NMCUSTOMDRAW {
			public NMHDR hdr;
			public int dwDrawStage;
			public IntPtr hdc;
			public int rcl;
			public int rct;
			public int rcr;
			public int rcb;
			public IntPtr dwItemSpec;
			public int uItemState;
			public IntPtr lItemlParam;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct NMHEADER {
			public NMHDR hdr;
			public int iItem;
			public int iButton;
			public IntPtr pitem;
		}

		/// <summary>
		/// rcItemL to rcItemB flatten the RECT in place, so field order and types must stay as they
		/// are for the layout to match the message's structure.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct DRAWITEMSTRUCT {
			public int CtlType;
			public int CtlID;
			public int itemID;
			public int itemAction;
			public int itemState;
			public IntPtr hwndItem;
			public IntPtr hDC;
			public int rcItemL;
			public int rcItemT;
			public int rcItemR;
			public int rcItemB;
			public IntPtr itemData;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct MEASUREITEMSTRUCT {
			public int CtlType;
			public int CtlID;
			public int itemID;
			public int itemWidth;
			public int itemHeight;
			public IntPtr itemData;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct WINDOWPOS {
			public IntPtr hwnd;
			public IntPtr hwndInsertAfter;
			public int x;
			public int y;
			public int cx;
			public int cy;
			public int flags;
		}

		/// <summary>
		/// Each native POINT is split into its X and Y ints, so the fields run X then Y for each of
		/// the five points.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct MINMAXINFO {
			public int ptReservedX;
			public int ptReservedY;
			public int ptMaxSizeX;
			public int ptMaxSizeY;
			public int ptMaxPositionX;
			public int ptMaxPositionY;
			public int ptMinTrackSizeX;
			public int ptMinTrackSizeY;
			public int ptMaxTrackSizeX;
			public int ptMaxTrackSizeY;
		}

		/// <summary>
		/// MousePos reuses NativeGdi.POINT, whose two ints match the native point.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct HELPINFO {
			public int cbSize;
			public int iContextType;
			public int iCtrlId;
			public IntPtr hItemHandle;
			public IntPtr dwContextId;
			public NativeGdi.POINT MousePos;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct OpenFileNotify {
			public NMHDR Hdr;
			public IntPtr lpOFN;
			public IntPtr pszFile;
		}

		/// <summary>
		/// lpstrFile and lpstrFileTitle are raw pointers, so buffers of nMaxFile and nMaxFileTitle
		/// characters are allocated by the caller; lStructSize must be set before GetOpenFileName,
		/// and lpfnHook must stay referenced while the dialog runs.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct OpenFileName {
			public int lStructSize;
			public IntPtr hwndOwner;
			public IntPtr hInstance;
			public string lpstrFilter;
			public string lpstrCustomFilter;
			public int nMaxCustFilter;
			public int nFilterIndex;
			public IntPtr lpstrFile;
			public int nMaxFile;
			public IntPtr lpstrFileTitle;
			public int nMaxFileTitle;
			public string lpstrInitialDir;
			public string lpstrTitle;
			public int Flags;
			public short nFileOffset;
			public short nFileExtension;
			public string lpstrDefExt;
			public IntPtr lCustData;
			public OpenFileNameHookProc lpfnHook;
			public string lpTemplateName;
			public IntPtr pvReserved;
			public int dwReserved;
			public int FlagsEx;
		}

		/// <summary>
		/// A class whose initializer sets cbSize, passed by reference; SetScrollInfo marks it [In],
		/// so nothing is copied back.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class ScrollInfo {
			public int cbSize = Marshal.SizeOf(typeof(ScrollInfo));
			public ScrollInfoMask Mask;
			public int Min;
			public int Max;
			public int Page;
			public int Pos;
			public int TrackPos;
		}

		/// <summary>
		/// Filled in place by GetScrollBarInfo through [In, Out]; State starts with the six ints
		/// that SizeConst marshals.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class ScrollBarInfo {
			public int cbSize = Marshal.SizeOf(typeof(ScrollBarInfo));
			public int rcScrollBarL;
			public int rcScrollBarT;
			public int rcScrollBarR;
			public int rcScrollBarB;
			public int dxyLineButton;
			public int xyThumbTop;
			public int xyThumbBottom;
			public int reserved;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
			public int[] State = new int[6];

			/// <summary>
			/// Builds a new RECT on every read, so changing the result leaves this object
			/// unchanged.
			/// </summary>
			public NativeGdi.RECT ScrollBarRectangle {
				get { return new NativeGdi.RECT(rcScrollBarL, rcScrollBarT, rcScrollBarR, rcScrollBarB); }
			}
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct LV_ITEM {
			public int mask;
			public int iItem;
			public int iSubItem;
			public int state;
			public int stateMask;
			public IntPtr pszText;
			public int cchTextMax;
			public int iImage;
			public IntPtr lParam;
			public int iIndent;
		}

		/// <summary>
		/// cbSize comes from this class's marshalled size, so adding or reordering fields changes
		/// the size the shell is given; each ByValTStr string fills a fixed buffer of that many
		/// characters, and longer text is cut short.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public class NOTIFYICONDATA {
			public int cbSize = Marshal.SizeOf(typeof(NOTIFYICONDATA));
			public IntPtr hWnd;
			public int uID;
			public TrayIconOptions uFlags;
			public int uCallbackMessage;
			public IntPtr hIcon;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
			public string szTip;
			public int dwState;
			public int dwStateMask;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
			public string szInfo;
			/// <summary>
			/// One field that holds the balloon timeout and, with NIM_SETVERSION, the version.
			/// </summary>
			public int uTimeoutOrVersion;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
			public string szInfoTitle;
			public TrayInfoOptions dwInfoFlags;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct SIZE {
			public int cx;
			public int cy;

			public SIZE(int cx, int cy) {
				this.cx = cx;
				this.cy = cy;
			}
		}

		/// <summary>
		/// Pack = 1 keeps the four bytes together with no padding.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct BLENDFUNCTION {
			public byte BlendOp;
			public byte BlendFlags;
			public byte SourceConstantAlpha;
			public byte AlphaFormat;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct FLASHWINFO {
			public int Size;
			public IntPtr Handle;
			public uint Flags;
			public uint Count;
			public uint Timeout;

			/// <summary>
			/// Reading form.Handle creates the window handle if it does not exist yet; Flags, Count
			/// and Timeout start at 0, so Flags must be set before FlashWindowEx.
			/// </summary>
			public FLASHWINFO(Form form) {
				Size = Marshal.SizeOf(typeof(FLASHWINFO));
				Handle = form.Handle;
				Flags = 0;
				Count = 0;
				Timeout = 0;
			}
		}

		/// <summary>
		/// Ansi strings, as mapi32 reads them; lpRecips and lpFiles point to unmanaged arrays of
		/// MapiRecipDesc and MapiFileDesc with nRecipCount and nFileCount entries.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		public class MapiMessage {
			public int ulReserved;
			public string lpszSubject;
			public string lpszNoteText;
			public string lpszMessageType;
			public string lpszDateReceived;
			public string lpszConversationID;
			public int flFlags;
			public IntPtr lpOriginator;
			public int nRecipCount;
			public IntPtr lpRecips;
			public int nFileCount;
			public IntPtr lpFiles;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		public class MapiRecipDesc {
			public int ulReserved;
			/// <summary>MAPI_TO</summary>
			public int ulRecipClass = 1;
			public string lpszName;
			public string lpszAddress;
			public int ulEIDSize;
			public IntPtr lpEntryID;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		public class MapiFileDesc {
			public int ulReserved;
			public int flFlags;
			/// <summary>-1 leaves the placement of the attachment to the mail client.</summary>
			public int nPosition = -1;
			public string lpszPathName;
			public string lpszFileName;
			public IntPtr lpFileType;
		}
		#endregion

		#region Delegates and interfaces
		/// <summary>
		/// Both delegates reach native code as function pointers; a reference must be kept for as
		/// long as the window or dialog can call one, since the pointer does not keep the delegate
		/// alive.
		/// </summary>
		public delegate nint OpenFileNameHookProc(nint hWnd, ushort msg, int wParam, int lParam);
		public delegate nint WndProcDelegate(nint hWnd, ushort msg, int wParam, int lParam);

		/// <summary>
		/// With PreserveSig the int result is the HRESULT itself, S_OK or S_FALSE, rather than a
		/// thrown exception.
		/// </summary>
		[ComVisible(true), Guid("DDEFE873-6997-4e68-BE26-39B633ADBE12"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IQueryCancelAutoPlay {
			[PreserveSig]
			int AllowAutoPlay([MarshalAs(UnmanagedType.LPWStr)] string pszPath, AutoPlayContents dwContentType, [MarshalAs(UnmanagedType.LPWStr)] string pszLabel, int dwSerialNumber);
		}

		public sealed class Util {
			private Util() {}

			/// <summary>
			/// Truncates to 32 bits and keeps the low 16, so 0x00120034 gives 0x34 (52).
			/// </summary>
			public static int LOWORD(IntPtr value) {
				return unchecked((int)value.ToInt64()) & 0xFFFF;
			}

			/// <summary>
			/// Shifts the 32-bit value right by 16 and masks, so 0x00120034 gives 0x12 (18); the
			/// mask also clears the sign bits that shifting a negative value brings in, so
			/// 0xFFFF0005 gives 0xFFFF.
			/// </summary>
			public static int HIWORD(IntPtr value) {
				return (unchecked((int)value.ToInt64()) >> 16) & 0xFFFF;
			}
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Reads the notification code of the NMHDR that a WM_NOTIFY message points to.
		/// </summary>
		public static int GetNotifyStructCode(ref Message m) {
			// Returns 0 rather than reading through a null lParam.
			if (m.LParam == IntPtr.Zero) {
				return 0;
			}
			// code follows hwndFrom and idFrom, each IntPtr.Size bytes, so it is read at offset 8
			// in a 32-bit process and 16 in a 64-bit one.
			return Marshal.ReadInt32(m.LParam, 2 * IntPtr.Size);
		}
		#endregion

		#region user32
		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern int RegisterWindowMessage(string message);

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern int SendMessageNative(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		public static int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam) {
			// Off Windows no message is sent and 0 is returned.
			if (!Win32.IsWindows) {
				return default(int);
			}
			return SendMessageNative(hWnd, msg, wParam, lParam);
		}

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern int SendMessageNative(IntPtr hWnd, int msg, int wParam, int lParam);

		public static int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam) {
			if (!Win32.IsWindows) {
				// Off Windows only EM_SETSEL to a Windows Forms text box has an effect: wParam is
				// the start and lParam the end, so (2, 5) selects three characters from index 2;
				// any other message just returns 0.
				System.Windows.Forms.TextBoxBase box = System.Windows.Forms.Control.FromHandle(hWnd) as System.Windows.Forms.TextBoxBase;
				if (box != null && msg == EM_SETSEL)
					box.Select(wParam, lParam - wParam);
				return 0;
			}
			return SendMessageNative(hWnd, msg, wParam, lParam);
		}

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern int SendMessageNative(IntPtr hWnd, int msg, out int wParam, out int lParam);

		public static int SendMessage(IntPtr hWnd, int msg, out int wParam, out int lParam) {
			if (!Win32.IsWindows) {
				// Off Windows EM_GETSEL is answered from the text box, so a selection of 3
				// characters from index 4 yields wParam 4 and lParam 7; any other message or
				// window sets both to 0.
				System.Windows.Forms.TextBoxBase box = System.Windows.Forms.Control.FromHandle(hWnd) as System.Windows.Forms.TextBoxBase;
				wParam = box != null && msg == EM_GETSEL ? box.SelectionStart : 0;
				lParam = box != null && msg == EM_GETSEL ? box.SelectionStart + box.SelectionLength : 0;
				return 0;
			}
			return SendMessageNative(hWnd, msg, out wParam, out lParam);
		}

		[DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessage")]
		private static extern int SendMessageNative(IntPtr hWnd, int msg, int wParam, StringBuilder lParam);

		/// <summary>
		/// The StringBuilder is a Unicode buffer that the window writes into, so its capacity must
		/// cover the text asked for; off Windows it is left untouched.
		/// </summary>
		public static int SendMessage(IntPtr hWnd, int msg, int wParam, StringBuilder lParam) {
			if (!Win32.IsWindows) {
				return default(int);
			}
			return SendMessageNative(hWnd, msg, wParam, lParam);
		}

		/// <summary>
		/// The two SetWindowPos overloads differ only in taking the window as a HandleRef or as a
		/// raw IntPtr.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SetWindowPos")]
		private static extern bool SetWindowPosNative(HandleRef hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int flags);

		public static bool SetWindowPos(HandleRef hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int flags) {
			if (!Win32.IsWindows) {
				return default(bool);
			}
			return SetWindowPosNative(hWnd, hWndInsertAfter, x, y, cx, cy, flags);
		}

		[DllImport("user32.dll", EntryPoint = "SetWindowPos")]
		private static extern bool SetWindowPosNative(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int flags);

		public static bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int flags) {
			if (!Win32.IsWindows) {
				return default(bool);
			}
			return SetWindowPosNative(hWnd, hWndInsertAfter, x, y, cx, cy, flags);
		}

		[DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
		private static extern bool SetForegroundWindowNative(HandleRef hWnd);

		public static bool SetForegroundWindow(HandleRef hWnd) {
			if (!Win32.IsWindows) {
				return default(bool);
			}
			return SetForegroundWindowNative(hWnd);
		}

		[DllImport("user32.dll", EntryPoint = "TrackPopupMenuEx")]
		private static extern bool TrackPopupMenuExNative(HandleRef hMenu, TrackPopupMenuFlags flags, int x, int y, HandleRef hWnd, IntPtr tpm);

		public static bool TrackPopupMenuEx(HandleRef hMenu, TrackPopupMenuFlags flags, int x, int y, HandleRef hWnd, IntPtr tpm) {
			// Off Windows no menu is shown and the result is false.
			if (!Win32.IsWindows) {
				return default(bool);
			}
			return TrackPopupMenuExNative(hMenu, flags, x, y, hWnd, tpm);
		}

		[DllImport("user32.dll", EntryPoint = "GetDesktopWindow")]
		private static extern IntPtr GetDesktopWindowNative();

		public static IntPtr GetDesktopWindow() {
			if (!Win32.IsWindows) {
				return default(IntPtr);
			}
			return GetDesktopWindowNative();
		}

		[DllImport("user32.dll", EntryPoint = "UpdateLayeredWindow")]
		private static extern bool UpdateLayeredWindowNative(IntPtr hWnd, IntPtr hdcDest, ref NativeGdi.POINT destination, ref SIZE size, IntPtr hdcSource, ref NativeGdi.POINT source, int colorKey, ref BLENDFUNCTION blend, int flags);

		/// <summary>
		/// destination, size, source and blend go by ref so the native side receives pointers to
		/// them; off Windows none is read and the window does not change.
		/// </summary>
		public static bool UpdateLayeredWindow(IntPtr hWnd, IntPtr hdcDest, ref NativeGdi.POINT destination, ref SIZE size, IntPtr hdcSource, ref NativeGdi.POINT source, int colorKey, ref BLENDFUNCTION blend, int flags) {
			if (!Win32.IsWindows) {
				return default(bool);
			}
			return UpdateLayeredWindowNative(hWnd, hdcDest, ref destination, ref size, hdcSource, ref source, colorKey, ref blend, flags);
		}

		[DllImport("user32.dll", EntryPoint = "GetSysColor")]
		private static extern int GetSysColorNative(SYSTEMCOLOR index);

		public static int GetSysColor(SYSTEMCOLOR index) {
			if (!Win32.IsWindows) {
				// Off Windows MENUBAR maps to SystemColors.MenuBar and any other index to
				// MenuHighlight, converted by ColorTranslator.ToWin32 into the 0x00BBGGRR form
				// that GetSysColor returns.
				return System.Drawing.ColorTranslator.ToWin32(index == SYSTEMCOLOR.MENUBAR ? System.Drawing.SystemColors.MenuBar : System.Drawing.SystemColors.MenuHighlight);
			}
			return GetSysColorNative(index);
		}

		[DllImport("user32.dll", EntryPoint = "SystemParametersInfo")]
		private static extern bool SystemParametersInfoNative(SYSTEMPARAMETERINFO action, int param, ref bool value, int winIni);

		public static bool SystemParametersInfo(SYSTEMPARAMETERINFO action, int param, ref bool value, int winIni) {
			// Off Windows value keeps what the caller passed in and the result is false.
			if (!Win32.IsWindows) {
				return default(bool);
			}
			return SystemParametersInfoNative(action, param, ref value, winIni);
		}

		[DllImport("user32.dll", EntryPoint = "FlashWindowEx")]
		private static extern bool FlashWindowExNative(ref FLASHWINFO info);

		public static bool FlashWindowEx(ref FLASHWINFO info) {
			if (!Win32.IsWindows) {
				return default(bool);
			}
			return FlashWindowExNative(ref info);
		}

		[DllImport("user32.dll", EntryPoint = "GetScrollBarInfo")]
		private static extern bool GetScrollBarInfoNative(IntPtr hWnd, ScrollObject idObject, [In, Out] ScrollBarInfo info);

		public static bool GetScrollBarInfo(IntPtr hWnd, ScrollObject idObject, ScrollBarInfo info) {
			if (!Win32.IsWindows) {
				return default(bool);
			}
			return GetScrollBarInfoNative(hWnd, idObject, info);
		}

		[DllImport("user32.dll", EntryPoint = "SetScrollInfo")]
		private static extern int SetScrollInfoNative(HandleRef hWnd, ScrollBarFlags bar, [In] ScrollInfo info, bool redraw);

		public static int SetScrollInfo(HandleRef hWnd, ScrollBarFlags bar, ScrollInfo info, bool redraw) {
			// Off Windows there is no native scroll bar, so nothing is stored and the result is 0.
			if (!Win32.IsWindows) {
				return default(int);
			}
			return SetScrollInfoNative(hWnd, bar, info, redraw);
		}

		[DllImport("user32.dll", EntryPoint = "ShowScrollBar")]
		private static extern bool ShowScrollBarNative(IntPtr hWnd, int bar, bool show);

		public static bool ShowScrollBar(IntPtr hWnd, int bar, bool show) {
			if (!Win32.IsWindows) {
				return default(bool);
			}
			return ShowScrollBarNative(hWnd, bar, show);
		}

		[DllImport("user32.dll", EntryPoint = "ScrollWindowEx")]
		private static extern int ScrollWindowExNative(HandleRef hWnd, int dx, int dy, [In] NativeGdi.RECT scroll, [In] NativeGdi.RECT clip, HandleRef hrgnUpdate, [In, Out] NativeGdi.RECT update, ScrollFlags flags);

		public static int ScrollWindowEx(HandleRef hWnd, int dx, int dy, NativeGdi.RECT scroll, NativeGdi.RECT clip, HandleRef hrgnUpdate, NativeGdi.RECT update, ScrollFlags flags) {
			if (!Win32.IsWindows) {
				// Without a window manager to move the pixels, the whole window is drawn again.
				System.Windows.Forms.Control control = System.Windows.Forms.Control.FromHandle(hWnd.Handle);
				if (control != null)
					control.Invalidate();
				// Returns 1 whatever the arguments; dx, dy, the rectangles and flags are ignored,
				// and update is not filled.
				return 1;
			}
			return ScrollWindowExNative(hWnd, dx, dy, scroll, clip, hrgnUpdate, update, flags);
		}

		[DllImport("user32.dll", EntryPoint = "GetWindowRect")]
		private static extern bool GetWindowRectNative(nint hWnd, [In, Out] NativeGdi.RECT rect);

		/// <summary>
		/// GetWindowRect and GetClientRect fill rect in place through [In, Out]; off Windows rect
		/// keeps its previous values.
		/// </summary>
		public static bool GetWindowRect(nint hWnd, NativeGdi.RECT rect) {
			if (!Win32.IsWindows) {
				return default(bool);
			}
			return GetWindowRectNative(hWnd, rect);
		}

		[DllImport("user32.dll", EntryPoint = "GetClientRect")]
		private static extern bool GetClientRectNative(nint hWnd, [In, Out] NativeGdi.RECT rect);

		public static bool GetClientRect(nint hWnd, NativeGdi.RECT rect) {
			if (!Win32.IsWindows) {
				return default(bool);
			}
			return GetClientRectNative(hWnd, rect);
		}

		[DllImport("user32.dll", EntryPoint = "ScreenToClient")]
		private static extern bool ScreenToClientNative(nint hWnd, ref NativeGdi.POINT point);

		/// <summary>
		/// Converts point in place from screen to hWnd's client coordinates; off Windows point is
		/// unchanged.
		/// </summary>
		public static bool ScreenToClient(nint hWnd, ref NativeGdi.POINT point) {
			if (!Win32.IsWindows) {
				return default(bool);
			}
			return ScreenToClientNative(hWnd, ref point);
		}

		[DllImport("user32.dll", EntryPoint = "GetDlgItem")]
		private static extern nint GetDlgItemNative(nint hDlg, int id);

		/// <summary>
		/// Off Windows GetDlgItem and GetParent return 0, so any call that takes their result
		/// receives a zero window.
		/// </summary>
		public static nint GetDlgItem(nint hDlg, int id) {
			if (!Win32.IsWindows) {
				return default(nint);
			}
			return GetDlgItemNative(hDlg, id);
		}

		[DllImport("user32.dll", EntryPoint = "ShowWindow")]
		private static extern bool ShowWindowNative(nint hWnd, int cmdShow);

		public static bool ShowWindow(nint hWnd, int cmdShow) {
			if (!Win32.IsWindows) {
				return default(bool);
			}
			return ShowWindowNative(hWnd, cmdShow);
		}

		[DllImport("user32.dll", EntryPoint = "MoveWindow")]
		private static extern bool MoveWindowNative(nint hWnd, int x, int y, int width, int height, bool repaint);

		public static bool MoveWindow(nint hWnd, int x, int y, int width, int height, bool repaint) {
			if (!Win32.IsWindows) {
				return default(bool);
			}
			return MoveWindowNative(hWnd, x, y, width, height, repaint);
		}

		[DllImport("user32.dll", EntryPoint = "SetParent")]
		private static extern nint SetParentNative(nint hWndChild, nint hWndNewParent);

		public static nint SetParent(nint hWndChild, nint hWndNewParent) {
			if (!Win32.IsWindows) {
				return default(nint);
			}
			return SetParentNative(hWndChild, hWndNewParent);
		}

		[DllImport("user32.dll", EntryPoint = "GetParent")]
		private static extern nint GetParentNative(nint hWnd);

		public static nint GetParent(nint hWnd) {
			if (!Win32.IsWindows) {
				return default(nint);
			}
			return GetParentNative(hWnd);
		}

		[DllImport("user32.dll", EntryPoint = "EndDialog")]
		private static extern bool EndDialogNative(nint hDlg, nint result);

		public static bool EndDialog(nint hDlg, nint result) {
			if (!Win32.IsWindows) {
				return default(bool);
			}
			return EndDialogNative(hDlg, result);
		}

		[DllImport("user32.dll", EntryPoint = "SetWindowLong")]
		private static extern nint SetWindowLongNative(nint hWnd, int index, WndProcDelegate newProc);

		/// <summary>
		/// Stores the delegate's marshalled pointer at index and returns the previous value, which
		/// CallWindowProc then takes as prevWndProc; the delegate must outlive its use by the
		/// window.
		/// </summary>
		public static nint SetWindowLong(nint hWnd, int index, WndProcDelegate newProc) {
			if (!Win32.IsWindows) {
				return default(nint);
			}
			return SetWindowLongNative(hWnd, index, newProc);
		}

		[DllImport("user32.dll", EntryPoint = "CallWindowProc")]
		private static extern nint CallWindowProcNative(nint prevWndProc, nint hWnd, ushort msg, int wParam, int lParam);

		/// <summary>
		/// Passes a message on to the procedure that SetWindowLong replaced; off Windows it returns
		/// 0.
		/// </summary>
		public static nint CallWindowProc(nint prevWndProc, nint hWnd, ushort msg, int wParam, int lParam) {
			if (!Win32.IsWindows) {
				return default(nint);
			}
			return CallWindowProcNative(prevWndProc, hWnd, msg, wParam, lParam);
		}
		#endregion

		#region other libraries
		[DllImport("comdlg32.dll", CharSet = CharSet.Unicode, EntryPoint = "GetOpenFileName")]
		private static extern bool GetOpenFileNameNative(ref OpenFileName ofn);

		/// <summary>
		/// ofn goes by ref so the dialog's writes to it, such as nFileOffset and nFileExtension,
		/// come back; off Windows no dialog appears and the result is false.
		/// </summary>
		public static bool GetOpenFileName(ref OpenFileName ofn) {
			if (!Win32.IsWindows) {
				return default(bool);
			}
			return GetOpenFileNameNative(ref ofn);
		}

		[DllImport("shell32.dll", CharSet = CharSet.Unicode, EntryPoint = "Shell_NotifyIcon")]
		private static extern bool Shell_NotifyIconNative(NotifyIconMessage message, NOTIFYICONDATA data);

		/// <summary>
		/// Off Windows there is no tray, so every message, NIM_ADD included, returns false.
		/// </summary>
		public static bool Shell_NotifyIcon(NotifyIconMessage message, NOTIFYICONDATA data) {
			if (!Win32.IsWindows) {
				return default(bool);
			}
			return Shell_NotifyIconNative(message, data);
		}

		[DllImport("advapi32.dll", CharSet = CharSet.Unicode, EntryPoint = "RegCreateKey")]
		private static extern int RegCreateKeyNative(IntPtr hKey, string subKey, out IntPtr result);

		public static int RegCreateKey(IntPtr hKey, string subKey, out IntPtr result) {
			if (!Win32.IsWindows) {
				// Off Windows result is IntPtr.Zero and 0 is returned without creating a key.
				result = default(IntPtr);
				return default(int);
			}
			return RegCreateKeyNative(hKey, subKey, out result);
		}

		[DllImport("advapi32.dll", EntryPoint = "RegOverridePredefKey")]
		private static extern int RegOverridePredefKeyNative(IntPtr hKey, IntPtr hNewKey);

		public static int RegOverridePredefKey(IntPtr hKey, IntPtr hNewKey) {
			if (!Win32.IsWindows) {
				return default(int);
			}
			return RegOverridePredefKeyNative(hKey, hNewKey);
		}

		[DllImport("advapi32.dll", EntryPoint = "RegCloseKey")]
		private static extern int RegCloseKeyNative(IntPtr hKey);

		public static int RegCloseKey(IntPtr hKey) {
			if (!Win32.IsWindows) {
				return default(int);
			}
			return RegCloseKeyNative(hKey);
		}

		[DllImport("ole32.dll", EntryPoint = "GetRunningObjectTable")]
		private static extern int GetRunningObjectTableNative(int reserved, out UCOMIRunningObjectTable rot);

		public static int GetRunningObjectTable(int reserved, out UCOMIRunningObjectTable rot) {
			// Off Windows both COM calls here give a null interface while returning 0, so the out
			// value is tested for null, not only the result.
			if (!Win32.IsWindows) {
				rot = default(UCOMIRunningObjectTable);
				return default(int);
			}
			return GetRunningObjectTableNative(reserved, out rot);
		}

		[DllImport("ole32.dll", EntryPoint = "CreateClassMoniker")]
		private static extern int CreateClassMonikerNative([MarshalAs(UnmanagedType.LPStruct)] Guid clsid, out UCOMIMoniker moniker);

		public static int CreateClassMoniker(Guid clsid, out UCOMIMoniker moniker) {
			if (!Win32.IsWindows) {
				moniker = default(UCOMIMoniker);
				return default(int);
			}
			return CreateClassMonikerNative(clsid, out moniker);
		}

		[DllImport("kernel32.dll", CharSet = CharSet.Ansi, EntryPoint = "LoadLibrary")]
		private static extern IntPtr LoadLibraryNative(string fileName);

		/// <summary>
		/// Off Windows, mapi32 is the mail client stand-in (stubs/Mapi32): its module handle holds
		/// the stand-in's class, whose methods are the exports. Other libraries are missing.
		/// </summary>
		public static IntPtr LoadLibrary(string fileName) {
			if (!Win32.IsWindows) {
				// Only mapi32.dll, compared case-insensitively, gets a module handle: a new
				// GCHandle to the SimpleMapi type, so each call allocates one handle for
				// FreeLibrary to free.
				if (string.Compare(fileName, "mapi32.dll", true, System.Globalization.CultureInfo.InvariantCulture) == 0) {
					return GCHandle.ToIntPtr(GCHandle.Alloc(typeof(Mapi32.SimpleMapi)));
				}
				// Any other library gives IntPtr.Zero, as a failed load does.
				return default(IntPtr);
			}
			return LoadLibraryNative(fileName);
		}

		[DllImport("kernel32.dll", CharSet = CharSet.Ansi, EntryPoint = "GetProcAddress")]
		private static extern IntPtr GetProcAddressNative(IntPtr module, string procName);

		public static IntPtr GetProcAddress(IntPtr module, string procName) {
			if (!Win32.IsWindows) {
				// Reads module back as the GCHandle from LoadLibrary and looks up a public method
				// named procName on the stored type; its function pointer stands for the export,
				// and an unknown name gives IntPtr.Zero.
				System.Reflection.MethodInfo export = ((Type)GCHandle.FromIntPtr(module).Target).GetMethod(procName);
				return export == null ? IntPtr.Zero : export.MethodHandle.GetFunctionPointer();
			}
			return GetProcAddressNative(module, procName);
		}

		[DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
		private static extern bool FreeLibraryNative(IntPtr module);

		public static bool FreeLibrary(IntPtr module) {
			if (!Win32.IsWindows) {
				// Frees the GCHandle that LoadLibrary allocated, so each module handle is passed
				// here once and not used afterwards; a zero handle is not valid here.
				GCHandle.FromIntPtr(module).Free();
				return true;
			}
			return FreeLibraryNative(module);
		}

		[DllImport("advapi32.dll", SetLastError = true, EntryPoint = "LogonUser")]
		private static extern bool LogonUserNative(string userName, string domain, string password, int logonType, int logonProvider, out IntPtr token);

		/// <summary>
		/// Off Windows there is no logon to ask for: it is refused, as a wrong password is, with
		/// ERROR_LOGON_FAILURE (1326) as the last error (set through the runtime's own setter).
		/// </summary>
		public static bool LogonUser(string userName, string domain, string password, int logonType, int logonProvider, out IntPtr token) {
			if (!Win32.IsWindows) {
				// token is IntPtr.Zero, a handle that owns nothing.
				token = IntPtr.Zero;
				typeof(Marshal).GetMethod("SetLastWin32Error", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, new object[] { 1326 });
				return false;
			}
			return LogonUserNative(userName, domain, password, logonType, logonProvider, out token);
		}

		[DllImport("mapi32.dll", CharSet = CharSet.Ansi, EntryPoint = "MAPISendMail")]
		private static extern int MAPISendMailNative(IntPtr session, IntPtr uiParam, MapiMessage message, int flags, int reserved);

		/// <summary>
		/// Off Windows the mail client stand-in (stubs/Mapi32) takes the message, read from its
		/// descriptors as mapi32 reads them.
		/// </summary>
		public static int MAPISendMail(IntPtr session, IntPtr uiParam, MapiMessage message, int flags, int reserved) {
			if (!Win32.IsWindows) {
				// Entry i of lpRecips is read at lpRecips + i × SizeOf(MapiRecipDesc), so the
				// second recipient starts one structure size past the first; a count of 0 reads
				// nothing and passes empty arrays.
				string[] names = new string[message.nRecipCount];
				string[] addresses = new string[message.nRecipCount];
				for (int i = 0; i < names.Length; i++) {
					MapiRecipDesc recipient = (MapiRecipDesc)Marshal.PtrToStructure(new IntPtr(message.lpRecips.ToInt64() + i * Marshal.SizeOf(typeof(MapiRecipDesc))), typeof(MapiRecipDesc));
					names[i] = recipient.lpszName;
					addresses[i] = recipient.lpszAddress;
				}
				string[] paths = new string[message.nFileCount];
				string[] titles = new string[message.nFileCount];
				for (int i = 0; i < paths.Length; i++) {
					// Files are walked the same way with MapiFileDesc's size; names with addresses
					// and paths with titles stay aligned by index.
					MapiFileDesc file = (MapiFileDesc)Marshal.PtrToStructure(new IntPtr(message.lpFiles.ToInt64() + i * Marshal.SizeOf(typeof(MapiFileDesc))), typeof(MapiFileDesc));
					paths[i] = file.lpszPathName;
					titles[i] = file.lpszFileName;
				}
				return Mapi32.SimpleMapi.MAPISendMail(message.lpszSubject, message.lpszNoteText, names, addresses, paths, titles);
			}
			return MAPISendMailNative(session, uiParam, message, flags, reserved);
		}
		#endregion
	}
}

namespace Gardatra.Windows.Forms {
	/// <summary>
	/// The namespace Gardatra.Win32 (of Gardatra.Net) hides Interop.Win32 from the code of this
	/// namespace and the ones below it; this class gives that code the same members under the name
	/// it uses.
	/// </summary>
	internal sealed class Win32 : Gardatra.Windows.Forms.Interop.Win32 {
		/// <summary>
		/// Private, and the class is sealed, so this type only gives the inherited static members
		/// the name Win32 in this namespace.
		/// </summary>
		private Win32() {}
	}
}
