/*
 * Holds the start panel theme class name and part ids 1 to 11 for its panes, lists, separators,
 * log-off area, user picture and preview. Most parts have only Normal. Two of them also carry Hot
 * and Pressed.
 */
namespace Gardatra.Windows.Forms.Themes {
	public sealed class StartPanelTheme {
		public const string ThemeName = "STARTPANEL";

		/// <summary>
		/// The private constructor means the class only exposes constants.
		/// </summary>
		private StartPanelTheme() {
			// Nothing
		}

		public sealed class UserPane {
			public const int PartId = 1;
			public const int Normal = 1;

			private UserPane() {
				// Nothing
			}
		}

		public sealed class MorePrograms {
			public const int PartId = 2;
			public const int Normal = 1;

			private MorePrograms() {
				// Nothing
			}
		}

		/// <summary>
		/// This is one of the two parts with Hot 2 and Pressed 3. LogoffButtons further down has
		/// the same three states.
		/// </summary>
		public sealed class MoreProgramsArrow {
			public const int PartId = 3;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Pressed = 3;

			private MoreProgramsArrow() {
				// Nothing
			}
		}

		public sealed class ProgList {
			public const int PartId = 4;
			public const int Normal = 1;

			private ProgList() {
				// Nothing
			}
		}

		/// <summary>
		/// Each list and its separator have separate part ids: 4 and 5 for the program list, 6 and
		/// 7 for the places list.
		/// </summary>
		public sealed class ProgListSeparator {
			public const int PartId = 5;
			public const int Normal = 1;

			private ProgListSeparator() {
				// Nothing
			}
		}

		public sealed class PlacesList {
			public const int PartId = 6;
			public const int Normal = 1;

			private PlacesList() {
				// Nothing
			}
		}

		public sealed class PlacesListSeparator {
			public const int PartId = 7;
			public const int Normal = 1;

			private PlacesListSeparator() {
				// Nothing
			}
		}

		public sealed class Logoff {
			public const int PartId = 8;
			public const int Normal = 1;

			private Logoff() {
				// Nothing
			}
		}

		public sealed class LogoffButtons {
			public const int PartId = 9;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Pressed = 3;

			private LogoffButtons() {
				// Nothing
			}
		}

		public sealed class UserPicture {
			public const int PartId = 10;
			public const int Normal = 1;

			private UserPicture() {
				// Nothing
			}
		}

		public sealed class Preview {
			public const int PartId = 11;
			public const int Normal = 1;

			private Preview() {
				// Nothing
			}
		}
	}
}
