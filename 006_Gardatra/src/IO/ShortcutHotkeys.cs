using System;

namespace Gardatra.IO
{
	/// <summary>
	/// Hot key of a shortcut: the virtual key code in the low byte, the modifier flags in the
	/// high byte.
	/// </summary>
	[Flags]
	public enum ShortcutHotkeys
	{
		None		= 0,
		Shift		= 0x0100,
		Control		= 0x0200,
		Alt			= 0x0400,
		Extended	= 0x0800
	}
}
