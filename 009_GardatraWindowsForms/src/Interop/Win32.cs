using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Gardatra.Windows.Forms.Interop {
	/// <summary>
	/// The user32, shell32, comdlg32, advapi32, ole32, kernel32 and mapi32 functions, structures and
	/// constants that the controls of this library call.
	/// </summary>
	internal class Win32 {
		protected Win32() {}

		#region Constants
		public const int S_OK = 0;
		public const int S_FALSE = 1;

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
		public const int MA_NOACTIVATE = 3;

		public const int EM_GETSEL = 0x00B0;
		public const int EM_SETSEL = 0x00B1;
		public const int SB_GETBORDERS = WM_USER + 7;
		public const int CDM_GETFILEPATH = WM_USER + 101;
		public const int CDM_GETFOLDERPATH = WM_USER + 102;

		public const int NM_CUSTOMDRAW = -12;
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

		public const int HWND_TOPMOST = -1;
		public const int SWP_NOSIZE = 0x0001;
		public const int SWP_NOMOVE = 0x0002;
		public const int SWP_NOREDRAW = 0x0008;
		public const int SWP_NOACTIVATE = 0x0010;
		public const int SWP_SHOWWINDOW = 0x0040;
		public const int SWP_HIDEWINDOW = 0x0080;

		public const byte AC_SRC_OVER = 0x00;
		public const byte AC_SRC_ALPHA = 0x01;
		public const int ULW_ALPHA = 0x00000002;

		public const int MAPI_LOGON_UI = 0x0001;
		public const int MAPI_DIALOG = 0x0008;

		public static readonly IntPtr HKEY_CURRENT_USER = new IntPtr(unchecked((int)0x80000001));
		public static readonly HandleRef NullHandleRef = new HandleRef(null, IntPtr.Zero);

		private static int taskbarCreated;
		/// <summary>
		/// The message the shell broadcasts when the taskbar is created again; 0 where it cannot be
		/// registered.
		/// </summary>
		public static int WM_TASKBARCREATED {
			get {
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

		public enum CommonDlgNotification : ushort {
			SelChange = unchecked((ushort)-602),
			FolderChange = unchecked((ushort)-603)
		}

		public enum WindowShowStyle {
			Hide = 0,
			Show = 5
		}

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

		[Flags]
		public enum ScrollInfoMask {
			Range = 0x0001,
			Page = 0x0002,
			Pos = 0x0004,
			DisableNoScroll = 0x0008,
			TrackPos = 0x0010
		}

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

		public enum ScrollObject {
			VerticalScroll = -5,
			HorizontalScroll = -6
		}

		public enum NotifyIconMessage {
			NIM_ADD = 0,
			NIM_MODIFY = 1,
			NIM_DELETE = 2,
			NIM_SETVERSION = 4
		}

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
		[StructLayout(LayoutKind.Sequential)]
		public struct NMHDR {
			public IntPtr hwndFrom;
			public IntPtr idFrom;
			public int code;
		}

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

			public FLASHWINFO(Form form) {
				Size = Marshal.SizeOf(typeof(FLASHWINFO));
				Handle = form.Handle;
				Flags = 0;
				Count = 0;
				Timeout = 0;
			}
		}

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
		public delegate nint OpenFileNameHookProc(nint hWnd, ushort msg, int wParam, int lParam);
		public delegate nint WndProcDelegate(nint hWnd, ushort msg, int wParam, int lParam);

		[ComVisible(true), Guid("DDEFE873-6997-4e68-BE26-39B633ADBE12"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IQueryCancelAutoPlay {
			[PreserveSig]
			int AllowAutoPlay([MarshalAs(UnmanagedType.LPWStr)] string pszPath, AutoPlayContents dwContentType, [MarshalAs(UnmanagedType.LPWStr)] string pszLabel, int dwSerialNumber);
		}

		public sealed class Util {
			private Util() {}

			public static int LOWORD(IntPtr value) {
				return unchecked((int)value.ToInt64()) & 0xFFFF;
			}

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
			if (m.LParam == IntPtr.Zero) {
				return 0;
			}
			return Marshal.ReadInt32(m.LParam, 2 * IntPtr.Size);
		}
		#endregion

		#region user32
		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern int RegisterWindowMessage(string message);

		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int msg, out int wParam, out int lParam);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, StringBuilder lParam);

		[DllImport("user32.dll")]
		public static extern bool SetWindowPos(HandleRef hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int flags);

		[DllImport("user32.dll")]
		public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int flags);

		[DllImport("user32.dll")]
		public static extern bool SetForegroundWindow(HandleRef hWnd);

		[DllImport("user32.dll")]
		public static extern bool TrackPopupMenuEx(HandleRef hMenu, TrackPopupMenuFlags flags, int x, int y, HandleRef hWnd, IntPtr tpm);

		[DllImport("user32.dll")]
		public static extern IntPtr GetDesktopWindow();

		[DllImport("user32.dll")]
		public static extern bool UpdateLayeredWindow(IntPtr hWnd, IntPtr hdcDest, ref NativeGdi.POINT destination, ref SIZE size, IntPtr hdcSource, ref NativeGdi.POINT source, int colorKey, ref BLENDFUNCTION blend, int flags);

		[DllImport("user32.dll")]
		public static extern int GetSysColor(SYSTEMCOLOR index);

		[DllImport("user32.dll")]
		public static extern bool SystemParametersInfo(SYSTEMPARAMETERINFO action, int param, ref bool value, int winIni);

		[DllImport("user32.dll")]
		public static extern bool FlashWindowEx(ref FLASHWINFO info);

		[DllImport("user32.dll")]
		public static extern bool GetScrollBarInfo(IntPtr hWnd, ScrollObject idObject, [In, Out] ScrollBarInfo info);

		[DllImport("user32.dll")]
		public static extern int SetScrollInfo(HandleRef hWnd, ScrollBarFlags bar, [In] ScrollInfo info, bool redraw);

		[DllImport("user32.dll")]
		public static extern bool ShowScrollBar(IntPtr hWnd, int bar, bool show);

		[DllImport("user32.dll")]
		public static extern int ScrollWindowEx(HandleRef hWnd, int dx, int dy, [In] NativeGdi.RECT scroll, [In] NativeGdi.RECT clip, HandleRef hrgnUpdate, [In, Out] NativeGdi.RECT update, ScrollFlags flags);

		[DllImport("user32.dll")]
		public static extern bool GetWindowRect(nint hWnd, [In, Out] NativeGdi.RECT rect);

		[DllImport("user32.dll")]
		public static extern bool GetClientRect(nint hWnd, [In, Out] NativeGdi.RECT rect);

		[DllImport("user32.dll")]
		public static extern bool ScreenToClient(nint hWnd, ref NativeGdi.POINT point);

		[DllImport("user32.dll")]
		public static extern nint GetDlgItem(nint hDlg, int id);

		[DllImport("user32.dll")]
		public static extern bool ShowWindow(nint hWnd, int cmdShow);

		[DllImport("user32.dll")]
		public static extern bool MoveWindow(nint hWnd, int x, int y, int width, int height, bool repaint);

		[DllImport("user32.dll")]
		public static extern nint SetParent(nint hWndChild, nint hWndNewParent);

		[DllImport("user32.dll")]
		public static extern nint GetParent(nint hWnd);

		[DllImport("user32.dll")]
		public static extern bool EndDialog(nint hDlg, nint result);

		[DllImport("user32.dll")]
		public static extern nint SetWindowLong(nint hWnd, int index, WndProcDelegate newProc);

		[DllImport("user32.dll")]
		public static extern nint CallWindowProc(nint prevWndProc, nint hWnd, ushort msg, int wParam, int lParam);
		#endregion

		#region other libraries
		[DllImport("comdlg32.dll", CharSet = CharSet.Unicode)]
		public static extern bool GetOpenFileName(ref OpenFileName ofn);

		[DllImport("shell32.dll", CharSet = CharSet.Unicode)]
		public static extern bool Shell_NotifyIcon(NotifyIconMessage message, NOTIFYICONDATA data);

		[DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
		public static extern int RegCreateKey(IntPtr hKey, string subKey, out IntPtr result);

		[DllImport("advapi32.dll")]
		public static extern int RegOverridePredefKey(IntPtr hKey, IntPtr hNewKey);

		[DllImport("advapi32.dll")]
		public static extern int RegCloseKey(IntPtr hKey);

		[DllImport("ole32.dll")]
		public static extern int GetRunningObjectTable(int reserved, out UCOMIRunningObjectTable rot);

		[DllImport("ole32.dll")]
		public static extern int CreateClassMoniker([MarshalAs(UnmanagedType.LPStruct)] Guid clsid, out UCOMIMoniker moniker);

		[DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
		public static extern IntPtr LoadLibrary(string fileName);

		[DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
		public static extern IntPtr GetProcAddress(IntPtr module, string procName);

		[DllImport("kernel32.dll")]
		public static extern bool FreeLibrary(IntPtr module);

		[DllImport("mapi32.dll", CharSet = CharSet.Ansi)]
		public static extern int MAPISendMail(IntPtr session, IntPtr uiParam, MapiMessage message, int flags, int reserved);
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
		private Win32() {}
	}
}
