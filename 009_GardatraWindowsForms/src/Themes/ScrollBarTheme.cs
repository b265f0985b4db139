/*
 * Holds the scroll bar theme class name and the part ids for arrow buttons, thumbs, track halves,
 * grippers and the size box. Each nested class only holds constants: PartId picks the part and the
 * other constants are the state values that part accepts. A part id and a state should therefore
 * come from the same nested class.
 */
namespace Gardatra.Windows.Forms.Themes {
	/// <summary>
	/// See the MSDN reference on Visual Styles for scroll bars:
	/// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/shellcc/platform/commctls/scrollbars/scrollbarsoverview.asp
	/// </summary>
	public sealed class ScrollBarTheme {
		public const string ThemeName = "SCROLLBAR";

		/// <summary>
		/// The private constructor means the class only exposes constants.
		/// </summary>
		private ScrollBarTheme() {
			// Nothing
		}

		/// <summary>
		/// The arrow part folds direction into the state. Four directions times four states give
		/// the values 1 to 16, in blocks of Normal, Hot, Pressed and Disabled. For example, the
		/// pressed left arrow is 8 + 3 = 11.
		/// </summary>
		public sealed class ArrowButton {
			public const int PartId = 1;
			public const int UpNormal = 1;
			public const int UpHot = 2;
			public const int UpPressed = 3;
			public const int UpDisabled = 4;
			public const int DownNormal = 5;
			public const int DownHot = 6;
			public const int DownPressed = 7;
			public const int DownDisabled = 8;
			public const int LeftNormal = 9;
			public const int LeftHot = 10;
			public const int LeftPressed = 11;
			public const int LeftDisabled = 12;
			public const int RightNormal = 13;
			public const int RightHot = 14;
			public const int RightPressed = 15;
			public const int RightDisabled = 16;

			private ArrowButton() {
				// Nothing
			}
		}

		/// <summary>
		/// Thumb, track and gripper parts use separate horizontal and vertical part ids instead.
		/// Each of them shares the same four states, Normal 1 through Disabled 4.
		/// </summary>
		public sealed class ThumbButtonHorizontal {
			public const int PartId = 2;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Pressed = 3;
			public const int Disabled = 4;

			private ThumbButtonHorizontal() {
				// Nothing
			}
		}

		public sealed class ThumbButtonVertical {
			public const int PartId = 3;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Pressed = 3;
			public const int Disabled = 4;

			private ThumbButtonVertical() {
				// Nothing
			}
		}

		public sealed class LowerTrackHorizontal {
			public const int PartId = 4;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Pressed = 3;
			public const int Disabled = 4;

			private LowerTrackHorizontal() {
				// Nothing
			}
		}

		public sealed class UpperTrackHorizontal {
			public const int PartId = 5;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Pressed = 3;
			public const int Disabled = 4;

			private UpperTrackHorizontal() {
				// Nothing
			}
		}

		public sealed class LowerTrackVertical {
			public const int PartId = 6;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Pressed = 3;
			public const int Disabled = 4;

			private LowerTrackVertical() {
				// Nothing
			}
		}

		public sealed class UpperTrackVertical {
			public const int PartId = 7;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Pressed = 3;
			public const int Disabled = 4;

			private UpperTrackVertical() {
				// Nothing
			}
		}

		public sealed class GripperHorizontal {
			public const int PartId = 8;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Pressed = 3;
			public const int Disabled = 4;

			private GripperHorizontal() {
				// Nothing
			}
		}

		public sealed class GripperVertical {
			public const int PartId = 9;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Pressed = 3;
			public const int Disabled = 4;

			private GripperVertical() {
				// Nothing
			}
		}

		/// <summary>
		/// The size box states give an alignment, right or left, rather than states such as Hot or
		/// Pressed.
		/// </summary>
		public sealed class SizeBox {
			public const int PartId = 10;
			public const int RightAlign = 1;
			public const int LeftAlign = 2;

			private SizeBox() {
				// Nothing
			}
		}
	}
}
