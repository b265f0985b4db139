/*
 * Holds the taskbar theme class name and part ids for a background and a sizing bar on each of
 * four sides. All of these parts have only the Normal state.
 */
namespace Gardatra.Windows.Forms.Themes {
	public sealed class TaskBarTheme {
		public const string ThemeName = "TASKBAR";

		private TaskBarTheme() {
			// Nothing
		}

		/// <summary>
		/// Background parts use ids 1 to 4 in the order bottom, right, top, left. The sizing bars
		/// repeat that order at ids 5 to 8.
		/// </summary>
		public sealed class BackgroundBottom {
			public const int PartId = 1;
			public const int Normal = 1;

			private BackgroundBottom() {
				// Nothing
			}
		}

		public sealed class BackgroundRight {
			public const int PartId = 2;
			public const int Normal = 1;

			private BackgroundRight() {
				// Nothing
			}
		}

		public sealed class BackgroundTop {
			public const int PartId = 3;
			public const int Normal = 1;

			private BackgroundTop() {
				// Nothing
			}
		}

		public sealed class BackgroundLeft {
			public const int PartId = 4;
			public const int Normal = 1;

			private BackgroundLeft() {
				// Nothing
			}
		}

		/// <summary>
		/// A sizing bar's id is therefore its background's id plus 4; for example, top is 3 and 7.
		/// </summary>
		public sealed class SizingBarBottom {
			public const int PartId = 5;
			public const int Normal = 1;

			private SizingBarBottom() {
				// Nothing
			}
		}

		public sealed class SizingBarRight {
			public const int PartId = 6;
			public const int Normal = 1;

			private SizingBarRight() {
				// Nothing
			}
		}

		public sealed class SizingBarTop {
			public const int PartId = 7;
			public const int Normal = 1;

			private SizingBarTop() {
				// Nothing
			}
		}

		public sealed class SizingBarLeft {
			public const int PartId = 8;
			public const int Normal = 1;

			private SizingBarLeft() {
				// Nothing
			}
		}
	}
}
