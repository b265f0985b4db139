/*
 * Holds the rebar theme class name and the part ids for grippers, bands and chevrons. Each nested
 * class pairs one part id with the state values that part accepts.
 */
namespace Gardatra.Windows.Forms.Themes {
	public sealed class ReBarTheme {
		public const string ThemeName = "REBAR";

		private ReBarTheme() {
			// Nothing
		}

		public sealed class Gripper {
			public const int PartId = 1;
			public const int Normal = 1;

			private Gripper() {
				// Nothing
			}
		}

		public sealed class GripperVertical {
			public const int PartId = 2;
			public const int Normal = 1;

			private GripperVertical() {
				// Nothing
			}
		}

		public sealed class Band {
			public const int PartId = 3;
			public const int Normal = 1;

			private Band() {
				// Nothing
			}
		}

		/// <summary>
		/// The two chevron parts, this one and the vertical one, are the only parts here with more
		/// than Normal. They add Hot 2 and Pressed 3.
		/// </summary>
		public sealed class Chevron {
			public const int PartId = 4;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Pressed = 3;

			private Chevron() {
				// Nothing
			}
		}

		public sealed class ChevronVertical {
			public const int PartId = 5;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Pressed = 3;

			private ChevronVertical() {
				// Nothing
			}
		}
	}
}
