/*
 * Lists named integer ids for theme colors, grouped by the existing comments into system colors
 * (1601 to 1631), colorization pairs (From 2001 to 2005, To 2006 to 2010), color properties (3801
 * to 3823) and one special color (5003). The class only holds constants and does not look up any
 * color itself.
 */
namespace Gardatra.Windows.Forms.Themes {
	/// <summary>
	/// See http://msdn.microsoft.com/library/default.asp?url=/library/en-us/shellcc/platform/Shell/reference/functions/getthemecolor.asp
	/// </summary>
	public sealed class ThemeColors {
		// System colors
		public const int ScrollBar = 1601;
		/// <summary>
		/// Ids rise by one per entry, from ScrollBar at 1601 to MenuBar at 1631, 31 values in all.
		/// </summary>
		public const int Background = 1602;
		public const int ActiveCaption = 1603;
		public const int InactiveCaption = 1604;
		public const int Menu = 1605;
		public const int Window = 1606;
		public const int WindowFrame = 1607;
		public const int MenuText = 1608;
		public const int WindowText = 1609;
		public const int CaptionText = 1610;
		public const int ActiveBorder = 1611;
		public const int InactiveBorder = 1612;
		public const int ApplicationWorkspace = 1613;
		public const int Highlight = 1614;
		public const int HighlightText = 1615;
		public const int ButtonFace = 1616;
		public const int ButtonShadow = 1617;
		public const int GrayText = 1618;
		public const int ButtonText = 1619;
		public const int InactiveCaptionText = 1620;
		public const int ButtonHighlight = 1621;
		public const int DarkShadow3D = 1622;
		public const int Light3D = 1623;
		public const int InfoText = 1624;
		public const int InfoBackground = 1625;
		public const int ButtonAlternateFace = 1626;
		public const int HotTracking = 1627;
		public const int GradientActiveCaption = 1628;
		public const int GradientInactiveCaption = 1629;
		public const int MenuHighlight = 1630;
		public const int MenuBar = 1631;

		// Colorization colors
		public const int FromColor1 = 2001;
		/// <summary>
		/// Each FromColorN is followed five ids later by its ToColorN; for example, FromColor2 is
		/// 2002 and ToColor2 is 2007.
		/// </summary>
		public const int FromColor2 = 2002;
		public const int FromColor3 = 2003;
		public const int FromColor4 = 2004;
		public const int FromColor5 = 2005;
		public const int ToColor1 = 2006;
		public const int ToColor2 = 2007;
		public const int ToColor3 = 2008;
		public const int ToColor4 = 2009;
		public const int ToColor5 = 2010;

		// Color properties
		public const int BorderColor = 3801;
		/// <summary>
		/// Color property ids run without gaps from BorderColor 3801 to AccentColorHint 3823, with
		/// the five gradient colors at 3810 to 3814.
		/// </summary>
		public const int FillColor = 3802;
		public const int TextColor = 3803;
		public const int EdgeLightColor = 3804;
		public const int EdgeHighlightColor = 3805;
		public const int EdgeShadowColor = 3806;
		public const int EdgeDarkShadowColor = 3807;
		public const int EdgeFillColor = 3808;
		public const int TransparentColor = 3809;
		public const int GradientColor1 = 3810;
		public const int GradientColor2 = 3811;
		public const int GradientColor3 = 3812;
		public const int GradientColor4 = 3813;
		public const int GradientColor5 = 3814;
		public const int ShadowColor = 3815;
		public const int GlowColor = 3816;
		public const int TextBorderColor = 3817;
		public const int TextShadowColor = 3818;
		public const int GlyphTextColor = 3819;
		public const int GlyphTransparentColor = 3820;
		public const int FillColorHint = 3821;
		public const int BorderColorHint = 3822;
		public const int AccentColorHint = 3823;

		// Special colors
		public const int BlendColor = 5003;

		/// <summary>
		/// The private constructor means the class only exposes constants.
		/// </summary>
		private ThemeColors() {
			// Nothing
		}
	}
}
