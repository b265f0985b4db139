/*
 * Holds the progress theme class name and the part ids 1 to 4 for horizontal and vertical bars and
 * chunks. Every part here has only the Normal state, 1.
 */
namespace Gardatra.Windows.Forms.Themes {
	public sealed class ProgressTheme {
		public const string ThemeName = "PROGRESS";

		/// <summary>
		/// The private constructor means the class only exposes constants.
		/// </summary>
		private ProgressTheme() {
			// Nothing
		}

		public sealed class Bar {
			public const int PartId = 1;
			public const int Normal = 1;

			private Bar() {
				// Nothing
			}
		}

		public sealed class BarVertical {
			public const int PartId = 2;
			public const int Normal = 1;

			private BarVertical() {
				// Nothing
			}
		}

		public sealed class Chunk {
			public const int PartId = 3;
			public const int Normal = 1;

			private Chunk() {
				// Nothing
			}
		}

		public sealed class ChunkVertical {
			public const int PartId = 4;
			public const int Normal = 1;

			private ChunkVertical() {
				// Nothing
			}
		}
	}
}
