namespace AlmeLor.Client.Controls
{
	/// <summary>
	/// Scroll commands for vertical and horizontal scrolling.
	/// </summary>
	public enum ScrollPosition
	{
		/// <summary>
		/// Values match the Win32 scroll codes; Top is 6 and Bottom is 7, leaving 4 and 5 unused.
		/// </summary>
		LineUp = 0,
		LineDown = 1,
		PageUp = 2,
		PageDown = 3,
		Top = 6,
		Bottom = 7,

		/// <summary>
		/// Horizontal commands add 0x100 to the vertical code, so the low byte alone gives the step
		/// kind.
		/// </summary>
		LineLeft = 0x100,
		LineRight = 0x101,
		PageLeft = 0x102,
		PageRight = 0x103,
		Left = 0x106,
		Right = 0x107,
	}
}
