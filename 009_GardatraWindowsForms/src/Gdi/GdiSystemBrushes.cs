using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms.Gdi
{
	/// <summary>Provides properties for obtaining <see cref="GdiBrush"/>es used to paint elements of the desktop such as the background, the control shadows, etc.</summary>
	public sealed class GdiSystemBrushes
	{
		private const int COLOR_SCROLLBAR = 0;
		private const int COLOR_BACKGROUND = 1;
		private const int COLOR_ACTIVECAPTION = 2;
		private const int COLOR_INACTIVECAPTION = 3;
		private const int COLOR_MENU = 4;
		private const int COLOR_WINDOW = 5;
		private const int COLOR_WINDOWTEXT = 8;
		private const int COLOR_CAPTIONTEXT = 9;
		private const int COLOR_ACTIVEBORDER = 10;
		private const int COLOR_INACTIVEBORDER = 11;
		private const int COLOR_APPWORKSPACE = 12;
		private const int COLOR_HIGHLIGHT = 13;
		private const int COLOR_HIGHLIGHTTEXT = 14;
		private const int COLOR_BTNFACE = 15;
		private const int COLOR_BTNSHADOW = 16;
		private const int COLOR_BTNTEXT = 18;
		private const int COLOR_BTNHIGHLIGHT = 20;
		private const int COLOR_3DDKSHADOW = 21;
		private const int COLOR_3DLIGHT = 22;
		private const int COLOR_INFOBK = 24;
		private const int COLOR_HOTLIGHT = 26;

		/// <summary>
		/// Only static members; instances are never needed.
		/// </summary>
		private GdiSystemBrushes () {}
		
		/// <summary>
		/// Brushes from GetSysColorBrush are owned by the system, hence immutable, so disposing
		/// them is harmless.
		/// </summary>
		private static GdiBrush FromSystemColor (int color)
		{
			return new GdiBrush (NativeGdi.GetSysColorBrush (color), true);
		}
		
		/// <summary>Gets the color of the active window's border</summary>
		public static GdiBrush ActiveBorder
		{ get { return FromSystemColor (COLOR_ACTIVEBORDER); } }
		
		/// <summary>Gets the color of the active window's title bar</summary>
		public static GdiBrush ActiveCaption
		{ get { return FromSystemColor (COLOR_ACTIVECAPTION); } }
		
		/// <summary>Gets the color of the text in the active window's title bar</summary>
		public static GdiBrush ActiveCaptionText
		{ get { return FromSystemColor (COLOR_CAPTIONTEXT); } }

		/// <summary>Gets the color of an MDI client window's background</summary>
		public static GdiBrush AppWorkspace
		{ get { return FromSystemColor (COLOR_APPWORKSPACE); } }
		
		/// <summary>Gets the color of the face color of 3-D elements</summary>
		public static GdiBrush Control
		{ get { return FromSystemColor (COLOR_BTNFACE); } }
		
		/// <summary>Gets the color of the shadow color of 3-D elements</summary>
		public static GdiBrush ControlDark
		{ get { return FromSystemColor (COLOR_BTNSHADOW); } }
		
		/// <summary>Gets the color of the dark shadow for 3-D elements</summary>
		public static GdiBrush ControlDarkDark
		{ get { return FromSystemColor (COLOR_3DDKSHADOW); } }
		
		/// <summary>Gets the color of the light color for 3-D elements</summary>
		public static GdiBrush ControlLight
		{ get { return FromSystemColor (COLOR_3DLIGHT); } }
		
		/// <summary>Gets the color of the highlight color for 3-D elements</summary>
		public static GdiBrush ControlLightLight
		{ get { return FromSystemColor (COLOR_BTNHIGHLIGHT); } }
		
		/// <summary>Gets the color of the text on 3-D elements</summary>
		public static GdiBrush ControlText
		{ get { return FromSystemColor (COLOR_BTNTEXT); } }
		
		/// <summary>Gets the desktop color</summary>
		public static GdiBrush Desktop
		{ get { return FromSystemColor (COLOR_BACKGROUND); } }
		
		/// <summary>Gets the color of the background of selected items</summary>
		public static GdiBrush Highlight
		{ get { return FromSystemColor (COLOR_HIGHLIGHT); } }
		
		/// <summary>Gets the color of the text of selected items</summary>
		public static GdiBrush HighlightText
		{ get { return FromSystemColor (COLOR_HIGHLIGHTTEXT); } }
		
		/// <summary>Gets the color used to designate a hot-tracked item</summary>
		public static GdiBrush HotTrack
		{ get { return FromSystemColor (COLOR_HOTLIGHT); } }
		
		/// <summary>Gets the color of an inactive window's border</summary>
		public static GdiBrush InactiveBorder
		{ get { return FromSystemColor (COLOR_INACTIVEBORDER); } }
		
		/// <summary>Gets the color of an inactive window's title bar</summary>
		public static GdiBrush InactiveCaption
		{ get { return FromSystemColor (COLOR_INACTIVECAPTION); } }
		
		/// <summary>Gets the background color of tooltips</summary>
		public static GdiBrush Info
		{ get { return FromSystemColor (COLOR_INFOBK); } }
		
		/// <summary>Gets the background color for menus</summary>
		public static GdiBrush Menu
		{ get { return FromSystemColor (COLOR_MENU); } }
		
		/// <summary>Gets the color of the background of scroll bars</summary>
		public static GdiBrush ScrollBar
		{ get { return FromSystemColor (COLOR_SCROLLBAR); } }
		
		/// <summary>Gets the color of the background areas in windows</summary>
		public static GdiBrush Window
		{ get { return FromSystemColor (COLOR_WINDOW); } }
		
		/// <summary>Gets the color of text in windows</summary>
		public static GdiBrush WindowText
		{ get { return FromSystemColor (COLOR_WINDOWTEXT); } }
	}
}
