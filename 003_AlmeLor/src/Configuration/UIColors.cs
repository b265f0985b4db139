/*
 * Central palette of colours and opacities for the tree view, event and photo views, home page,
 * header themes and full-screen toolbar, held as static readonly fields that UI code reads
 * directly. Nothing is computed after type initialization, so a change here applies wherever a
 * field is read.
 */
using System.Drawing;
using Gardatra.Windows.Forms;

namespace AlmeLor.Configuration
{
	/// <summary>
	/// Holds only static fields; the private constructor blocks any instance.
	/// </summary>
	public sealed class UIColors
	{
		private UIColors(){}

		// Treeview
		public static readonly Color TreeSubmissionLoaded		= SystemColors.WindowText;
		public static readonly Color TreeSubmissionNotLoaded		= SystemColors.GrayText;
		/// <summary>
		/// Submissions that are loaded but hidden get a tone built by ControlColor.Mix from the
		/// loaded and not-loaded colours above, so it stays tied to the system text colours.
		/// </summary>
		public static readonly Color TreeSubmissionNotVisible  	= ControlColor.Mix(SystemColors.WindowText, SystemColors.GrayText);

		// Event view
		public static readonly Color EventViewItemDark			= Color.FromArgb(213, 152, 20);
		public static readonly Color EventViewItemLight			= Color.FromArgb(255, 248, 213);
		/// <summary>
		/// A float opacity factor rather than a Color; the photo view uses the same 0.6 value.
		/// </summary>
		public static readonly float EventViewUnavailableAlpha	= 0.6f;

		// Photo view
		public static readonly Color PhotoViewItemDark			= Color.Silver;
		public static readonly Color PhotoViewItemLight			= Color.White;
		/// <summary>
		/// FromArgb(208, SystemColors.Window) keeps the window colour's RGB with alpha 208 of 255,
		/// about 82 percent opaque.
		/// </summary>
		public static readonly Color PhotoViewNotLoaded			= Color.FromArgb(208, SystemColors.Window);
		public static readonly float PhotoViewUnavailableAlpha	= 0.6f;

		// Home Page
		public static readonly Color HomePageBackgroundImage	= SystemColors.Control;
		public static readonly Color HomePageAlertsBackground	= Color.Transparent;
		public static readonly Color HomePageAlertsFrameBorder	= Color.FromArgb(251, 67, 26);
		public static readonly Color HomePageFrameBorder		= Color.FromArgb(166, 210, 255);

		// Header
		public static readonly Color HeaderLeft					= Color.White;
		/// <summary>
		/// The base header and the User, Contact and Event sub-themes each define the same seven
		/// roles (Left, Right, Text, DetailName, Link, DisabledLink, VisitedLink); a new sub-theme
		/// should supply all seven.
		/// </summary>
		public static readonly Color HeaderRight				= Color.FromArgb(51, 153, 255);
		public static readonly Color HeaderText					= Color.Black;
		public static readonly Color HeaderDetailName			= Color.FromArgb( 81,  81,  81);
		public static readonly Color HeaderLink					= Color.Black;
		public static readonly Color HeaderDisabledLink			= Color.FromArgb(183, 217, 247);
		public static readonly Color HeaderVisitedLink			= Color.FromArgb( 81,  81,  81);

		// Header User Sub-Theme
		public static readonly Color HeaderUserLeft				= Color.FromArgb(177,  39,   9);
		public static readonly Color HeaderUserRight			= Color.FromArgb(235,  61,  22);
		public static readonly Color HeaderUserText				= Color.White;
		public static readonly Color HeaderUserDetailName		= Color.FromArgb(252, 206, 197);
		public static readonly Color HeaderUserLink				= Color.White;
		/// <summary>
		/// All three sub-themes share the gray 85,85,85 for disabled links, unlike the light blue
		/// of the base header.
		/// </summary>
		public static readonly Color HeaderUserDisabledLink		= Color.FromArgb( 85,  85,  85);
		public static readonly Color HeaderUserVisitedLink		= Color.WhiteSmoke;

		// Header Contact Sub-Theme
		public static readonly Color HeaderContactLeft			= Color.FromArgb( 33, 100, 169);
		public static readonly Color HeaderContactRight			= Color.FromArgb( 57, 149, 230);
		public static readonly Color HeaderContactText			= Color.White;
		public static readonly Color HeaderContactDetailName	= Color.FromArgb(111, 169, 227);
		public static readonly Color HeaderContactLink			= Color.White;
		public static readonly Color HeaderContactDisabledLink	= Color.FromArgb( 85,  85,  85);
		public static readonly Color HeaderContactVisitedLink	= Color.WhiteSmoke;

		// Header Event Sub-Theme
		public static readonly Color HeaderEventLeft			= Color.FromArgb(252, 134,  18);
		public static readonly Color HeaderEventRight			= Color.FromArgb(254, 211,   0);
		public static readonly Color HeaderEventText			= Color.White;
		public static readonly Color HeaderEventDetailName		= Color.FromArgb(253, 226, 134);
		public static readonly Color HeaderEventLink			= Color.White;
		public static readonly Color HeaderEventDisabledLink	= Color.FromArgb( 85,  85,  85);
		public static readonly Color HeaderEventVisitedLink		= Color.WhiteSmoke;

		// Full Screen Toolbar
		public static readonly Color FullScreenToolbarTop		= Color.FromArgb(248, 248, 248);
		public static readonly Color FullScreenToolbarBottom	= Color.FromArgb(210, 210, 210);
	}
}
