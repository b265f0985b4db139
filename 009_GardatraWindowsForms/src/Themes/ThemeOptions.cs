using System;

namespace Gardatra.Windows.Forms.Themes {
	/// <summary>
	/// Text layout flags for themed text (the DT_ values of DrawText).
	/// </summary>
	[Flags]
	public enum ThemeTextOptions {
		None = 0x00000000,
		Center = 0x00000001,
		Right = 0x00000002,
		VerticalCenter = 0x00000004,
		Bottom = 0x00000008,
		WordBreak = 0x00000010,
		SingleLine = 0x00000020,
		NoClip = 0x00000100,
		NoPrefix = 0x00000800,
		EndEllipsis = 0x00008000
	}

	/// <summary>
	/// Which sides a themed edge is drawn on, and how (the BF_ values of DrawEdge).
	/// </summary>
	[Flags]
	public enum ThemeBorderOptions {
		None = 0x0000,
		Left = 0x0001,
		Top = 0x0002,
		Right = 0x0004,
		Bottom = 0x0008,
		Rect = Left | Top | Right | Bottom,
		Soft = 0x1000,
		Adjust = 0x2000,
		Flat = 0x4000
	}
}
