/*
 * Holds the tab theme class name and part ids for tab items, their edge variants, the pane and the
 * body. The item parts share five states, Normal 1 through Focused 5, while the pane and body have
 * only Normal.
 */
namespace Gardatra.Windows.Forms.Themes {
	public sealed class TabTheme {
		public const string ThemeName = "TAB";

		/// <summary>
		/// The private constructor means the class only exposes constants.
		/// </summary>
		private TabTheme() {
			// Nothing
		}

		public sealed class TabItem {
			public const int PartId = 1;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Selected = 3;
			public const int Disabled = 4;
			public const int Focused = 5;

			private TabItem() {
				// Nothing
			}
		}

		/// <summary>
		/// Edge variants are separate part ids rather than states. Plain, left edge, right edge and
		/// both edges take ids 1 to 4.
		/// </summary>
		public sealed class TabItemLeftEdge {
			public const int PartId = 2;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Selected = 3;
			public const int Disabled = 4;
			public const int Focused = 5;

			private TabItemLeftEdge() {
				// Nothing
			}
		}

		public sealed class TabItemRightEdge {
			public const int PartId = 3;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Selected = 3;
			public const int Disabled = 4;
			public const int Focused = 5;

			private TabItemRightEdge() {
				// Nothing
			}
		}

		public sealed class TabItemBothEdges {
			public const int PartId = 4;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Selected = 3;
			public const int Disabled = 4;
			public const int Focused = 5;

			private TabItemBothEdges() {
				// Nothing
			}
		}

		/// <summary>
		/// The top items repeat that four-way split at ids 5 to 8 with the same five states.
		/// Picking a part therefore means choosing row and edge together; for example, a top item
		/// with both edges is part 8.
		/// </summary>
		public sealed class TopTabItem {
			public const int PartId = 5;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Selected = 3;
			public const int Disabled = 4;
			public const int Focused = 5;

			private TopTabItem() {
				// Nothing
			}
		}

		public sealed class TopTabItemLeftEdge {
			public const int PartId = 6;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Selected = 3;
			public const int Disabled = 4;
			public const int Focused = 5;

			private TopTabItemLeftEdge() {
				// Nothing
			}
		}

		public sealed class TopTabItemRightEdge {
			public const int PartId = 7;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Selected = 3;
			public const int Disabled = 4;
			public const int Focused = 5;

			private TopTabItemRightEdge() {
				// Nothing
			}
		}

		public sealed class TopTabItemBothEdges {
			public const int PartId = 8;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Selected = 3;
			public const int Disabled = 4;
			public const int Focused = 5;

			private TopTabItemBothEdges() {
				// Nothing
			}
		}

		/// <summary>
		/// Pane and Body end the list at ids 9 and 10 and have no states beyond Normal.
		/// </summary>
		public sealed class Pane {
			public const int PartId = 9;
			public const int Normal = 1;

			private Pane() {
				// Nothing
			}
		}

		public sealed class Body {
			public const int PartId = 10;
			public const int Normal = 1;

			private Body() {
				// Nothing
			}
		}
	}
}
