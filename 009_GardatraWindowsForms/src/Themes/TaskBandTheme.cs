/*
 * Holds the task band theme class name and part ids 1 to 3 for the group count, the flash button
 * and the flash button group menu. Each part has only Normal.
 */
namespace Gardatra.Windows.Forms.Themes {
	public sealed class TaskBandTheme {
		public const string ThemeName = "TASKBAND";

		private TaskBandTheme() {
			// Nothing
		}

		public sealed class GroupCount {
			public const int PartId = 1;
			public const int Normal = 1;

			private GroupCount() {
				// Nothing
			}
		}

		public sealed class FlashButton {
			public const int PartId = 2;
			public const int Normal = 1;

			private FlashButton() {
				// Nothing
			}
		}

		public sealed class FlashButtonGroupMenu {
			public const int PartId = 3;
			public const int Normal = 1;

			private FlashButtonGroupMenu() {
				// Nothing
			}
		}
	}
}
