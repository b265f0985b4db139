using System;

namespace AlmeLor.Client.Controls.Menus
{
	/// <summary>
	/// Text and icon layout of a tool bar.
	/// </summary>
	[Flags]
	public enum ToolBarMode
	{
		/// <summary>
		/// The low three bits hold the text layout; test with mode &amp; TextMask, not with
		/// HasFlag.
		/// </summary>
		TextMask = 0x07,
		AllTextOnRight = 0x00,
		SelectiveTextOnRight = 0x01,
		TextUnder = 0x02,
		NoText = 0x03,

		/// <summary>
		/// Bit 3 picks icon size; LargeIcons is zero, so it is only found via mode &amp; IconMask
		/// == LargeIcons.
		/// </summary>
		IconMask = 0x08,
		LargeIcons = 0x00,
		SmallIcons = 0x08,

		/// <summary>
		/// Default is 0x01: large icons with selective text.
		/// </summary>
		Default = LargeIcons | SelectiveTextOnRight,

		LargeIconsWithText = LargeIcons | AllTextOnRight,
		LargeIconsWithSomeText = LargeIcons | SelectiveTextOnRight,
		SmallIconsWithText = SmallIcons | AllTextOnRight,
		SmallIconsWithSomeText = SmallIcons | SelectiveTextOnRight,
	}

	/// <summary>
	/// Tool bar layouts offered to the user.
	/// </summary>
	[Flags]
	public enum ToolBarOptions
	{
		/// <summary>
		/// Unlike ToolBarMode, each layout here is a separate bit, so several can be offered at
		/// once.
		/// </summary>
		None = 0,
		LargeIcons = 1,
		SmallIcons = 2,
		AllTextOnRight = 4,
		SelectiveTextOnRight = 8,
		TextUnder = 16,
		NoText = 32,

		All = LargeIcons | SmallIcons | AllTextOnRight | SelectiveTextOnRight | TextUnder | NoText,
		/// <summary>
		/// Tabs offers every layout except TextUnder.
		/// </summary>
		Tabs = LargeIcons | SmallIcons | AllTextOnRight | SelectiveTextOnRight | NoText,
	}
}
