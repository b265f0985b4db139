/*
 * Holds the status bar theme class name and part ids 1 to 3 for a pane, a gripper pane and the
 * gripper. Each part has only the Normal state, 1.
 */
namespace Gardatra.Windows.Forms.Themes {
	public sealed class StatusTheme {
		public const string ThemeName = "STATUS";

		private StatusTheme() {
			// Nothing
		}

		public sealed class Pane {
			public const int PartId = 1;
			public const int Normal = 1;

			private Pane() {
				// Nothing
			}
		}

		public sealed class GripperPane {
			public const int PartId = 2;
			public const int Normal = 1;

			private GripperPane() {
				// Nothing
			}
		}

		public sealed class Gripper {
			public const int PartId = 3;
			public const int Normal = 1;

			private Gripper() {
				// Nothing
			}
		}
	}
}
