/*
 * Holds the spin theme class name and part ids for the up and down buttons in vertical and
 * horizontal layout. All four parts share the states Normal, Hot, Pressed and Disabled, numbered 1
 * to 4.
 */
namespace Gardatra.Windows.Forms.Themes {
	public sealed class SpinTheme {
		public const string ThemeName = "SPIN";

		private SpinTheme() {
			// Nothing
		}

		public sealed class Up {
			public const int PartId = 1;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Pressed = 3;
			public const int Disabled = 4;

			private Up() {
				// Nothing
			}
		}

		public sealed class Down {
			public const int PartId = 2;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Pressed = 3;
			public const int Disabled = 4;

			private Down() {
				// Nothing
			}
		}

		/// <summary>
		/// The horizontal variants are separate part ids, 3 and 4, not extra states of the Up and
		/// Down parts.
		/// </summary>
		public sealed class UpHorizontal {
			public const int PartId = 3;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Pressed = 3;
			public const int Disabled = 4;

			private UpHorizontal() {
				// Nothing
			}
		}

		public sealed class DownHorizontal {
			public const int PartId = 4;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Pressed = 3;
			public const int Disabled = 4;

			private DownHorizontal() {
				// Nothing
			}
		}
	}
}
