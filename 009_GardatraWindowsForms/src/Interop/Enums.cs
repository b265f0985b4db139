/*
 * Win32 message numbers and window style bits for native calls, grouped by the control that
 * handles them, so one message can appear in more than one enum.
 */
using System;

namespace Gardatra.Windows.Forms.Interop {
	/// <summary>Window messages that MulticolumnList handles.</summary>
	internal enum WM {
		ERASEBKGND = 0x0014,
		HSCROLL = 0x0114,
		VSCROLL = 0x0115
	}

	/// <summary>Window messages that TreeViewEx handles.</summary>
	internal enum WindowMessages {
		WM_SYSCOLORCHANGE = 0x0015,
		WM_NOTIFY = 0x004E,
		WM_NCMOUSEMOVE = 0x00A0,
		WM_REFLECT = 0x2000
	}

	/// <summary>Window messages that BrowseFolderDialog handles.</summary>
	internal enum WindowMessage {
		WM_MOVE = 0x0003,
		WM_SIZE = 0x0005,
		WM_NOTIFY = 0x004E,
		WM_HELP = 0x0053,
		WM_INITDIALOG = 0x0110,
		WM_COMMAND = 0x0111
	}

	/// <summary>
	/// The style enums are marked Flags so that their bits can be combined with bitwise OR.
	/// </summary>
	[Flags]
	internal enum WS {
		HSCROLL = 0x00100000,
		CLIPCHILDREN = 0x02000000
	}

	[Flags]
	internal enum WindowStyle {
		Border = 0x00800000
	}

	[Flags]
	internal enum WindowExStyle {
		ClientEdge = 0x00000200
	}

	[Flags]
	internal enum TreeViewStyles {
		TVS_SINGLEEXPAND = 0x0400,
		TVS_NONEVENHEIGHT = 0x4000
	}
}
